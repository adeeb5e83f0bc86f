/*
 * Declares an attribute that can be applied to almost any target: assemblies, modules, types,
 * enums, interfaces, delegates, members and parameters. Building an instance calls
 * Bootstrap.Bootstrapper.NLD8WrKzeTwCf through InvokeGuard, so that call runs each time the
 * runtime creates the attribute, as when reflection reads it.
 */
using System;
using System.Runtime.CompilerServices;

namespace BroadMarkers
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    #pragma warning disable
    internal sealed partial class BroadMarkerAttribute : Attribute
    {
        /// <summary>
        /// NoInlining keeps the constructor and each static helper below as a distinct call rather
        /// than folding them into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BroadMarkerAttribute()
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
