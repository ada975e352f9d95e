/*
 * Defines ResourceKeys, an enum that names app-wide resources, mostly grouped by a Global_ prefix
 * into constants, colors, fonts, converters, styles and templates, followed by eight keys outside
 * those groups. Its 150 members take the values 0 through 149 by position. The enum holds only
 * names and their positions and does not map any key to a resource.
 */
namespace LORVINOR.Forms
{
    /// <summary>
    /// Members carry no explicit values, so each equals its position:
    /// Global_Constants_ShadowDistanceX is 0 and Global_Constants_ShadowDistanceY is 1. Inserting
    /// or moving a member renumbers every member after it. A default or unset field reads as
    /// Global_Constants_ShadowDistanceX.
    /// </summary>
    public enum ResourceKeys
    {
        // Constants
        Global_Constants_ShadowDistanceX,
        Global_Constants_ShadowDistanceY,
        Global_Constants_ShadowOpacity,
        Global_Constants_ShadowRadius,
        Global_Constants_FrameCornerRadius,
        Global_Constants_FrameBorderWidth,
        Global_Constants_FirstLastNameLength,
        Global_Constants_DateFormat,
        Global_Constants_ActivityDateFormat,
        Global_Constants_TimeFormat,
        /// <summary>
        /// Global_Constants_Dotted_Line_Height is the last constant, at 10, so the color block
        /// below starts at 11 with Global_Colors_PFWhite.
        /// </summary>
        Global_Constants_Dotted_Line_Height,

        // Colors
        Global_Colors_PFWhite,
        Global_Colors_PFGray,
        Global_Colors_PFGrayDark,
        Global_Colors_PFPurpleLight,
        Global_Colors_PFPurpleFaded,
        Global_Colors_PFPurple,
        Global_Colors_PFPurpleDark,
        Global_Colors_PFGraySuperLight,
        Global_Colors_PFPurpleLavender,
        Global_Colors_PFPinkDark,
        Global_Colors_PFGold,
        Global_Colors_PFGrayLight,
        Global_Colors_CardBackground,
        Global_Colors_Background_Light,
        Global_Colors_Background_Gray,
        Global_Colors_Background_Light_Black,
        Global_Colors_Shadow,
        Global_Colors_Border,
        Global_Colors_TextError,
        Global_Colors_NavBarGradientTop,
        Global_Colors_NavBarGradientBottom,
        Global_Colors_ProgressBarGradientStart,
        Global_Colors_ProgressBarGradientEnd,
        Global_Colors_GradientButtonStart,
        Global_Colors_GradientButtonEnd,
        Global_Colors_GradientButtonDisabledStart,
        Global_Colors_GradientButtonDisabledEnd,
        Global_Colors_TextDark_Primary,
        Global_Colors_TextDark_Secondary,
        Global_Colors_TextDark_Black,
        Global_Colors_TextDark_Placeholder,
        Global_Colors_TextDark_SemanticGray,
        Global_Colors_TextLight,
        Global_Colors_PlaceholderContent_GrayPrimary,
        Global_Colors_PlaceholderContent_GraySecondary,
        Global_Colors_PlaceholderContent_Background_Dark,
        Global_Colors_Marker,
        Global_Colors_ErrorMessage,
        Global_Colors_PlaceholderContent_Text_Grey,
        Global_Colors_PFPurple_Highlight,
        Global_Colors_PageGradientStart,
        Global_Colors_PageGradientEnd,
        Global_Colors_PFPurpleMediumDark,
        Global_Colors_PFLightGray,
        Global_Colors_Date_Background_Grey,
        Global_Colors_PFWhiteSmoke,
        Global_Colors_PFGreenLight,
        Global_Colors_LightYellow,
        Global_Colors_PFLightOpacityPurple,
        /// <summary>
        /// Global_Colors_PFVeryLightGrey closes the colors at 60, so the color block spans 11 to
        /// 60, fifty keys, and Global_Fonts_Size_H0 below is 61.
        /// </summary>
        Global_Colors_PFVeryLightGrey,

        // Fonts
        Global_Fonts_Size_H0,
        Global_Fonts_Size_H1,
        Global_Fonts_Size_H2,
        Global_Fonts_Size_H3,
        Global_Fonts_Size_H4,
        Global_Fonts_Size_H5,
        Global_Fonts_Size_Body,
        Global_Fonts_Size_Huge,
        /// <summary>
        /// Font sizes H0 to H5 plus Body and Huge take 61 to 68, so the font names start here at
        /// 69, beginning with BodyItalic rather than H0.
        /// </summary>
        Global_Fonts_FontName_BodyItalic,
        Global_Fonts_FontName_H0,
        Global_Fonts_FontName_H1,
        Global_Fonts_FontName_H2,
        Global_Fonts_FontName_H3,
        Global_Fonts_FontName_H4,
        Global_Fonts_FontName_Body,
        Global_Fonts_FontName_BodyBold,
        Global_Fonts_FontName_BodySemiBold,
        Global_Fonts_FontName_BodyBoldItalic,
        Global_Fonts_FontName_BodyMedium,
        Global_Fonts_SkiaSharp,
        Global_Fonts_SkiaSharpMedium,
        Global_Fonts_SkiaSharpRegular,
        Global_Fonts_Extended_Popup_Body,
        Global_Fonts_FontName_RobotoSlabRegular,
        Global_Fonts_FontName_RobotoSlabBlack,
        Global_Fonts_FontName_RobotoSlabMedium,
        Global_Fonts_FontName_RobotoSlabBold,

        // Converters
        Global_Converters_CapitalizeString,
        Global_Converters_NumericOffsetConverter,
        Global_Converters_InverseBool,
        Global_Converters_NumericMultiplierConverter,
        Global_Converters_NumericLessThanConverter,
        Global_Converters_NumericGreaterThanConverter,
        Global_Converters_NumericOperator,
        Global_Converters_IsStringInList,
        Global_Converters_RemoteCommand,
        /// <summary>
        /// Global_Converters_VersionComparison ends the converters at 97, so they span 88 to 97,
        /// and styles start at 98 with Global_Styles_Label_Base.
        /// </summary>
        Global_Converters_VersionComparison,

        // Styles
        Global_Styles_Label_Base,
        Global_Styles_Label_ValidationError,
        Global_Styles_Label_H0,
        Global_Styles_Label_H1,
        Global_Styles_Label_H2,
        Global_Styles_Label_H3,
        Global_Styles_Label_H4,
        Global_Styles_BoxView_HorizontalLine,
        Global_Styles_Placeholder_PrimaryText,
        Global_Styles_Placeholder_SecondaryText,
        /// <summary>
        /// Button styles come in pairs: a Button_ key for the button and a ButtonContents_ key for
        /// what it holds. A new variant follows the same pairing.
        /// </summary>
        Global_Styles_Button_PrimaryA,
        Global_Styles_ButtonContents_PrimaryA,
        Global_Styles_Button_PrimaryB,
        Global_Styles_ButtonContents_PrimaryB,
        Global_Styles_Button_Secondary,
        Global_Styles_ButtonContents_Secondary,
        Global_Styles_Button_Disabled,
        Global_Styles_ButtonContents_Disabled,
        /// <summary>
        /// Global_Styles_RoundedCornerButton, at 116, has no ButtonContents_ key beside it, unlike
        /// the pairs just above.
        /// </summary>
        Global_Styles_RoundedCornerButton,
        Global_Styles_SearchBar_Base,
        Global_Styles_SearchBarShadow,
        Global_Styles_LaunchBG,
        Global_Styles_BlackCardBG,
        Global_Styles_BottomGlow,
        Global_Styles_TextOverImageGradient,
        /// <summary>
        /// Global_Styles_ButtonContents_SecondaryPrimary (123) comes before its Button_ key (124),
        /// the reverse of the earlier pairs, so a list position does not tell which half of a pair
        /// a key is.
        /// </summary>
        Global_Styles_ButtonContents_SecondaryPrimary,
        Global_Styles_Button_SecondaryPrimary,
        Global_Styles_Button_Primary_Opacity,
        Global_Styles_ButtonContents_Primary_Opacity,
        





        // Templates
        Global_Templates_StatefulContentView_Default_Fallback,
        Global_Templates_StatefulContentView_Loading_Fallback,
        Global_Templates_StatefulContentView_Error_Fallback,
        Global_Templates_StatefulContentView_Alternate_Fallback,
        Global_Templates_StatefulListView_Default_Fallback,
        Global_Templates_StatefulListView_Loading_Fallback,
        Global_Templates_StatefulListView_Empty_Fallback,
        Global_Templates_StatefulListView_NoSearchResults_Fallback,
        Global_Templates_StatefulListView_Error_Fallback,
        /// <summary>
        /// C# allows the trailing comma, so a key can be appended after this one without touching
        /// this line.
        /// </summary>
        Global_Templates_ViewModelToDataTemplateMapping_Error_Fallback,
        /// <summary>
        /// These eight keys, 142 to 149, come after the templates. Global_Colors_BorderColorPink,
        /// Global_Colors_PFPurplish and Global_Colors_PrimaryPurple carry the color prefix but lie
        /// far from the 11 to 60 color block, so a name's prefix does not show where it falls in
        /// the order.
        /// </summary>
        Global_Colors_BorderColorPink,
        Global_Colors_PFPurplish,
        Global_Colors_PrimaryPurple,
        /// <summary>
        /// From Style_Heading3Orange to Black the names lack the Global_ prefix, so anything that
        /// selects keys by that prefix leaves these five out.
        /// </summary>
        Style_Heading3Orange,
        BrandColor,
        PrimaryColor,
        AccentColor,
        /// <summary>
        /// Black closes the enum at 149, giving 150 members in all, and a key added below it would
        /// take 150.
        /// </summary>
        Black,
    }
}
