/*
 * App-side upgrade eligibility: whether an upgrade is allowed, the reason code and message, and
 * the offer ids that apply.
 */
using System.Collections.ObjectModel;

namespace LORVINOR.Models
{
    public class UpgradeEligibilityResponse
    {
		public bool CanUpgrade { get; set; }

        public string ReasonMessage { get; set; }

        public string ReasonCode { get; set; }

		public ObservableCollection<string> GaldalinOfferIds { get; set; }

	}
}
