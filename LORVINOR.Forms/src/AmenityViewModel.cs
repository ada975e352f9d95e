/*
 * Holds one amenity line for display, as bindable properties that raise PropertyChanged on every
 * set. The constructor stores the amenity text, the inclusion flag and the card tier, then derives
 * the text color, check image and opacity from the tier and inclusion. The flags must be set
 * before SetAmenityValues runs because it reads them through the public properties.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class AmenityViewModel : ViewModelBase
    {
        #region Private Attributes
        private bool includedAmenity;
        private string amenityString = string.Empty;
        private bool blackCard;
        /// <summary>
        /// Both check images are created for every instance as field initializers, whether or not
        /// this item ends up showing a check.
        /// </summary>
        private ImageSource yellowCheck = ImageResourceExtension.GetImageNamed("check-yellow.png");
        private ImageSource purpleCheck = ImageResourceExtension.GetImageNamed("check-purple.png");
        /// <summary>
        /// Stays null for excluded amenities, because SetAmenityValues assigns it only in the two
        /// included branches.
        /// </summary>
        private ImageSource check;
        private Color textColor;
        private double opacity;
        #endregion
        #region Constructor
        public AmenityViewModel(ContentPageBase page,string amenity,bool blackCard,bool includedAmenity) : base(page)
        {
            // Each of these assignments raises PropertyChanged. The setters have no equality
            // check, so a notification goes out even when the value is unchanged.
            IncludedAmenity = includedAmenity;
            AmenityString = amenity;
            BlackCard = blackCard;
            // Styling is applied once, here. Later changes to BlackCard or IncludedAmenity do not
            // restyle the item.
            SetAmenityValues();
        }
        #endregion

        #region Public accessors
        public bool IncludedAmenity
        {
            get { return includedAmenity; }
            set
            {
                includedAmenity = value;
                OnPropertyChanged(nameof(IncludedAmenity));
            }
        }
        public string AmenityString
        {
            get { return amenityString; }
            set
            {
                amenityString = value;
                OnPropertyChanged(nameof(AmenityString));
            }
        }
        public bool BlackCard
        {
            get { return blackCard; }
            set
            {
                blackCard = value;
                OnPropertyChanged(nameof(BlackCard));
            }
        }

        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
            
        }

        public ImageSource Check
        {
            get { return check; }
            set
            {
                check = value;
                OnPropertyChanged(nameof(Check));
            }
        }

        public double Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// There are four tier and inclusion cases. Included amenities are fully opaque and show a
        /// check: yellow on a black card, purple otherwise. Excluded ones leave Check unset and are
        /// dimmed, to 0.4 on a black card and 0.2 otherwise.
        /// </summary>
        private void SetAmenityValues()
        {

            if(BlackCard && IncludedAmenity)
            {
                TextColor = Color.White;
                Check = yellowCheck;
                Opacity = 1.0;
            }
            else if(BlackCard && !IncludedAmenity)
            {
                // An excluded amenity on a black card uses the purple color resource instead of
                // white.
                TextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
                // 0.4f is a float literal widened to double, so Opacity becomes about
                // 0.4000000059604645, not exactly 0.4. The same holds for 0.2f below.
                Opacity = 0.4f;
            }
            else if(!BlackCard && IncludedAmenity)
            {
                TextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextDark_Black);
                Check = purpleCheck;
                Opacity = 1.0;
            }
            else if(!BlackCard && !IncludedAmenity)
            {
                // The four conditions cover every combination of the two flags, so exactly one
                // branch runs for any input.
                TextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextDark_Black);                
                Opacity = 0.2f;
            }
        }
        #endregion
    }
}
