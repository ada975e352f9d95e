/*
 * Base guest view model. It copies the barcode and builds a two-line display name once, at
 * construction, and picks the Spanish or English logo from the current culture.
 */
using LORVINOR.Core;
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class BCMemberGuestUnlockedViewModel : BCBaseViewModel
    {
        public BCMemberGuestUnlockedViewModel(ContentPageBase pageBase, 
            BlackCardGuestModel guestModel,
            ILocalizationService localizationService) : base(pageBase, localizationService)
        {
            BarCode = guestModel.Barcode;
            // For example, "Ana" and "Ruiz" become "Ana", a newline, then "Ruiz".
            GuestDisplayName = guestModel.FirstName + System.Environment.NewLine + guestModel.LastName;
        }

        public string BarCode { get; }

        public string GuestDisplayName { get; }

        /// <summary>
        /// Only Spanish gets the _es logo; every other culture uses the _en one.
        /// </summary>
        public override string LogoImageSource => _localizationService.CurrentCulture == AvailableCulture.Spanish
            ? "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg"
            : "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg";
    }
}
