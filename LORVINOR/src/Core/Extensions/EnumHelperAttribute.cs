/*
 * Attribute placed on enum members to attach metadata: display name, image name, string value,
 * string resource id, weight and code, each held in its own backing field. EnumHelperExtensions
 * reads it by reflection and exposes DisplayName, ImageName and Value as extension methods on the
 * enum value.
 */
using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Field targets fit enum members, which reflection sees as public static fields; AllowMultiple is
/// left false, so each member carries at most one.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class EnumHelperAttribute : Attribute
{
    private string _code;
    private string _displayName;
    private string _imageName;
    private string _stringResourceId;
    private int _weight;
    private string _value;

    public string DisplayName
    {
        get => _displayName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _displayName = value;
        }
    }

    public string ImageName
    {
        get => _imageName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _imageName = value;
        }
    }

    public string Value
    {
        get => _value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _value = value;
        }
    }

    public string StringResourceId
    {
        get => _stringResourceId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _stringResourceId = value;
        }
    }

    public int Weight
    {
        get => _weight;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _weight = value;
        }
    }

    public string Code
    {
        get => _code;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _code = value;
        }
    }
}
