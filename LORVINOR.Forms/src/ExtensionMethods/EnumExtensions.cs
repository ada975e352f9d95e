using System.Reflection;
using System.Runtime.Serialization;
using LORVINOR.Forms.Resources;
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
        /// The offer's plan name for its header label; empty for no label or one without a name.
        /// </summary>
        public static string ToPlanName(this OfferHeaderLabel? headerLabel)
        {
            switch (headerLabel)
            {
                case OfferHeaderLabel.BLACK_CARD:
                case OfferHeaderLabel.BLACK_CARD_PF_PLUS: return Strings.OfferPlan_BlackCard;
                case OfferHeaderLabel.CLASSIC: return Strings.OfferPlan_Classic;
                case OfferHeaderLabel.CLASSIC_PF_PLUS: return Strings.OfferPlan_ClassicPlus;
                case OfferHeaderLabel.DIGITAL_ONLY: return Strings.OfferPlan_DigitalOnly;
                case OfferHeaderLabel.NO_COMMITMENT: return Strings.OfferPlan_NoCommitment;
                case OfferHeaderLabel.PREPAID: return Strings.OfferPlan_Prepaid;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The offer's subheader for its header label; empty for no label or one without a subheader.
        /// </summary>
        public static string ToOfferTitile(this OfferHeaderLabel? headerLabel)
        {
            switch (headerLabel)
            {
                case OfferHeaderLabel.BLACK_CARD: return Strings.OfferSubheader_BlackCard;
                case OfferHeaderLabel.BLACK_CARD_PF_PLUS: return Strings.OfferSubheader_BlackCardPFPlus;
                case OfferHeaderLabel.CLASSIC: return Strings.OfferSubheader_Classic;
                case OfferHeaderLabel.CLASSIC_PF_PLUS: return Strings.OfferSubheader_ClassicPlus;
                case OfferHeaderLabel.DIGITAL_ONLY: return Strings.OfferSubheader_DigitalOnly;
                case OfferHeaderLabel.NO_COMMITMENT: return Strings.OfferSubheader_NoCommitment;
                case OfferHeaderLabel.PREPAID: return Strings.OfferSubheader_Prepaid;
                default: return string.Empty;
            }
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
