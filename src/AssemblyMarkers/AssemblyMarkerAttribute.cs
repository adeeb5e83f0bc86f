/*
 * Declares an attribute for assemblies, modules, classes, structs, constructors and methods that
 * does its work in its constructor: building an instance calls
 * Bootstrap.Bootstrapper.NLD8WrKzeTwCf through InvokeGuard, so that call runs whenever the runtime
 * creates the attribute, for example when reflection reads it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AssemblyMarkers
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method)]
    #pragma warning disable
    internal sealed partial class AssemblyMarkerAttribute : Attribute
    {
        /// <summary>
        /// NoInlining keeps the constructor and each helper below as a separate call, so
        /// InvokeGuard stays its own frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyMarkerAttribute()
        {
            InvokeGuard();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled() => true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled() => false;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeGuard()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }
    }
}
