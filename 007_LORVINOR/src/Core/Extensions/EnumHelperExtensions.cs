using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Helpers for reading EnumHelperAttribute data.
/// </summary>
public static class EnumHelperExtensions
{
    /// <summary>
    /// Cache per enum type, then per member name, so attributes need not be looked up again by
    /// reflection.
    /// </summary>
    private static readonly
        Dictionary<Type, Dictionary<string, EnumHelperAttribute>> _quickAttributeLookup;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EnumHelperExtensions()
    {
    }
}
