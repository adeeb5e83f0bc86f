/*
 * Declares an attribute that may only be placed on methods. Creating an instance, as happens when
 * reflection reads it, calls Bootstrap.Bootstrapper.NLD8WrKzeTwCf through InvokeGuard before the
 * attribute is returned.
 */
using System;
using System.Runtime.CompilerServices;

namespace MethodAnnotations
{
    [AttributeUsage(AttributeTargets.Method)]
    #pragma warning disable
    internal partial class MethodMarkerAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodMarkerAttribute()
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
