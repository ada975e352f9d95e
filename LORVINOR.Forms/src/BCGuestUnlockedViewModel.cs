/*
 * Builds the screen state for an unlocked guest. The guest's first name, last name and barcode are
 * copied from the guest model at construction. The class also exposes localized texts, a
 * culture-dependent logo and one button command that pushes a club chooser page in join-flow mode.
 * Subclasses change the button target, its label and the visibility flags by overriding the
 * virtual members.
 */
using System;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class BCGuestUnlockedViewModel : BCBaseViewModel
    {
        private string _barcode = string.Empty;

        public BCGuestUnlockedViewModel(ContentPageBase pageBase, BlackCardGuestModel guestModel,
            ILocalizationService localizationService) : base(pageBase, localizationService)
        {
            FirstName = guestModel.FirstName;
            LastName = guestModel.LastName;
            BarCode = guestModel.Barcode;
        }

        /// <summary>
        /// Wraps ButtonHandlerAsync in an ExtendedCommand through the base initializer, so a
        /// subclass that overrides the handler changes what this command runs.
        /// </summary>
        public ICommand ButtonCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(ButtonHandlerAsync, this, true, true, true,
                null, nameof(ButtonCommand)));

        public string BarCode
        {
            get => _barcode;
            set
            {
                // The ordinal comparison skips the SetProperty call when the new barcode matches
                // the current one character for character.
                if (!string.Equals(_barcode, value, StringComparison.Ordinal))
                {
                    SetProperty(ref _barcode, value);
                }
            }
        }

        public string FirstName { get; }

        public string LastName { get; }

        protected virtual async void ButtonHandlerAsync()
        {
            await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow, false), true);
        }

        public override string LogoImageSource
        {
            get
            {
                // Only the ES_es culture gets the Spanish logo; every other culture falls back to
                // the English one.
                if (_localizationService.CurrentCulture == AvailableCulture.ES_es)
                    return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg";
                return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg";
            }
        }

        /// <summary>
        /// Fills the format string with the first name and then the last name, both fixed at
        /// construction.
        /// </summary>
        public virtual string WelcomeText => string.Format(Strings.Guest_Name_WithStringFormat, FirstName, LastName);

        public virtual string InviteDescriptionText => Strings.BlackCardGuestGuest_invited;

        public virtual string BecomeMemberText => Strings.BlackCardGuestInvitePage_BecomeMemberText;

        public virtual string ButtonName => Strings.BlackCardGuestInvitePage_JoinNow;

        public virtual bool IsButtonVisible => true;

        public virtual bool IsBecomeMemberTextVisible => true;
    }
}
