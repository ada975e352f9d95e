using System.Reflection;
using System.Runtime.Serialization;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms.ExtensionMethods
{
    public static class EnumExtensions
    {
        public static bool IsBlackCard(this DigitalExperience? digitalExperience)
        {
            return digitalExperience == DigitalExperience.Black_Card || digitalExperience == DigitalExperience.Black_Card_Plus;
        }

        /// <summary>
        /// The plan's name as the backend spells it ("Classic Plus", "Black Card"...); empty for
        /// no plan.
        /// </summary>
        public static string ToPlanName(this DigitalExperience? digitalExperience)
        {
            if (digitalExperience == null || digitalExperience == DigitalExperience.None)
                return string.Empty;
            var field = typeof(DigitalExperience).GetField(digitalExperience.Value.ToString());
            return field?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? digitalExperience.Value.ToString();
        }

        /// <summary>
        /// The plan's member name, which analytics reports keep whatever the display text.
        /// </summary>
        public static string ToAnalyticsPlanName(this DigitalExperience? digitalExperience)
        {
            return digitalExperience?.ToString() ?? string.Empty;
        }
    }
}
