/*
 * Lists body areas, each carrying EnumHelper display text and a resource id. Core and AbsAndCore
 * share the same label and resource id, so they display identically, and Unknown sets DisplayName
 * to null.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public enum BodyArea
    {
        [EnumHelper(DisplayName="Abs & Core", StringResourceId= "AbsAndCoreText")]
        Core,

        [EnumHelper(DisplayName = "Full Body", StringResourceId = "FullBodyText")]
        FullBody,

        [EnumHelper(DisplayName="Upper Body", StringResourceId = "UpperBodyText")]
        UpperBody,

        [EnumHelper(DisplayName = "Lower Body", StringResourceId = "LowerBodyText")]
        LowerBody,

        [EnumHelper(DisplayName = "Abs & Core", StringResourceId = "AbsAndCoreText")]
        AbsAndCore,

        [EnumHelper(DisplayName = "Mind & Body", StringResourceId = "MindAndBodyText")]
        MindAndBody,

        [EnumHelper(DisplayName = null)]
        Unknown
    }
}
