/*
 * Gender choices whose EnumHelper sets display text and resource id; PreferNotSay and Nonbinary
 * implicitly take 2 and 3.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Core;

public enum Gender
{
    [EnumHelper(DisplayName = "Female", StringResourceId = "FemaleText")]
    Female = 0,
    [EnumHelper(DisplayName = "Male", StringResourceId = "MaleText")]
    Male = 1,
    [EnumHelper(DisplayName = "Prefer Not To Say", StringResourceId = "PreferNotSay")]
    PreferNotSay,
    [EnumHelper(DisplayName = "Nonbinary", StringResourceId = "Nonbinary")]
    Nonbinary
}
