/*
 * Internal marker attribute with no data, in the PropertyChanged namespace.
 */
using System;
using System.Runtime.CompilerServices;

namespace PropertyChanged;

internal sealed class DoNotNotifyAttribute : Attribute
{
    [MethodImpl(MethodImplOptions.NoInlining)] public DoNotNotifyAttribute()
    {
    }
}
