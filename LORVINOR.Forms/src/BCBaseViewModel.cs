/*
 * Supplies a logo image path chosen by the current culture, which is read from the injected
 * localization service on every get.
 */
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public class BCBaseViewModel : ViewModelBase
    {
        protected readonly ILocalizationService _localizationService;

        /// <summary>
        /// The localization service should be non-null, because LogoImageSource reads it without a
        /// check.
        /// </summary>
        public BCBaseViewModel(ContentPageBase pageBase, ILocalizationService localizationService) : base(pageBase, null)
        {
            _localizationService = localizationService;
        }

        public virtual string LogoImageSource
        {
            get
            {
                // Only SpanishUS selects the Spanish logo, and every other culture gets the
                // English SVG.
                if (_localizationService.CurrentCulture == AvailableCulture.SpanishUS)
                {
                    return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_dark_es.svg";
                }
                else
                {
                    return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_dark_en.svg";
                }
            }
        }
    }
}
