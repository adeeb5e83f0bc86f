/*
 * Declares an attribute for classes, structs, constructors and methods. Its constructor calls
 * Bootstrap.Bootstrapper.NLD8WrKzeTwCf through InvokeGuard, so that call runs whenever the runtime
 * creates the attribute, for example while reflection reads it.
 */
using System;
using System.Runtime.CompilerServices;

namespace MarkerAttributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method)]
    #pragma warning disable
    internal partial class TypeMarkerAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeMarkerAttribute()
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
