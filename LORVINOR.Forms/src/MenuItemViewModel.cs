/*
 * Holds the bindable state for one menu row: image, label, link action, count badge, separator,
 * highlight and opacity. Each setter stores a value only when it differs from the current one,
 * then raises property-changed notifications, so bound views refresh only on real changes.
 * ShowImage and CountIndicatorVisible are derived flags with no backing field, so the setters of
 * Image and CountIndicatorValue also raise notifications for them. SetTransparentColor and
 * SetHighlightColor switch HighLightColor and Opacity together as a pair.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class MenuItemViewModel : BindableObject
    {
        private ImageSource _image;
        
        public ImageSource Image
        {
            get => _image;
            set
            {
                // The static Equals accepts null on either side, so setting null while the image
                // is already null returns early without notifying.
                if (Equals(_image, value))
                {
                    return;
                }

                _image = value;
                // ShowImage is computed from Image and has no setter of its own, so this is the
                // only place its change is announced.
                OnPropertyChanged(nameof(ShowImage));
                OnPropertyChanged(nameof(Image));
            }
        }


        private string _text;
        public string Text
        {
            get => _text;
            set
            {
                // Ordinal comparison treats "Menu" and "menu" as different, so a change of case
                // alone still stores the value and notifies.
                if (String.Equals(_text, value, StringComparison.Ordinal))
                {
                    return;
                }

                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Left unset, this field holds Inbox, the enum's first member, rather than None.
        /// </summary>
        private LinkAction _action;

        public LinkAction Action
        {
            get => _action;
            set
            {
                if (_action == value)
                {
                    return;
                }

                _action = value;
                OnPropertyChanged(nameof(Action));
            }
        }
        /// <summary>
        /// default(ImageSource) is null, so this is true whenever any image is set.
        /// </summary>
        public bool ShowImage => !Equals(Image, default(ImageSource));

        private int _countIndicatorValue;

        public int CountIndicatorValue
        {
            get => _countIndicatorValue;
            set
            {
                // For example, going from 0 to 3 notifies both the value and
                // CountIndicatorVisible, which flips from false to true.
                if (_countIndicatorValue != value)
                {
                    _countIndicatorValue = value;
                    OnPropertyChanged(nameof(CountIndicatorValue));
                    OnPropertyChanged(nameof(CountIndicatorVisible));
                }
            }
        }

        /// <summary>
        /// The backing field is declared further down and starts as true, so separators show until
        /// this is set to false.
        /// </summary>
        public bool IsSeparatorVisible
        {
            get => _isSeparatorVisible;
            set
            {
                if(_isSeparatorVisible == value)
                {
                    return;
                }

                _isSeparatorVisible = value;
                OnPropertyChanged(nameof(IsSeparatorVisible));
            }
        }

        /// <summary>
        /// Zero and negative counts both hide the badge.
        /// </summary>
        public bool CountIndicatorVisible => CountIndicatorValue > 0;

        private bool _isHighlightVisible;

        public bool IsHighlightVisible
        {
            get => _isHighlightVisible;
            set
            {
                if (_isHighlightVisible == value)
                {
                    return;
                }
                
                _isHighlightVisible = value;
                OnPropertyChanged(nameof(IsHighlightVisible));
            }
        }

        /// <summary>
        /// Unlike Opacity, this field starts at 0.0, the default for double.
        /// </summary>
        private double _submenuTextOpacity;
        public double SubMenuTextOpacity
        {
            get => _submenuTextOpacity;
            set
            {
                if (_submenuTextOpacity == value)
                {
                    return;
                }

                _submenuTextOpacity = value;
                OnPropertyChanged(nameof(SubMenuTextOpacity));
            }
        }

        private Color _hightlightColor;
        public Color HighLightColor
        {
            get => _hightlightColor;
            set
            {
                if (_hightlightColor == value)
                {
                    return;
                }

                _hightlightColor = value;
                OnPropertyChanged(nameof(HighLightColor));
            }
        }

        /// <summary>
        /// Starts fully opaque; SetTransparentColor returns to this value.
        /// </summary>
        private double _opacity = 1.0;
        public double Opacity
        {
            get => _opacity;
            set
            {
                if (_opacity == value)
                {
                    return;
                }

                _opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }

        /// <summary>
        /// Both setters skip unchanged values, so calling this on an item already in this state
        /// raises no notifications.
        /// </summary>
        public void SetTransparentColor()
        {
            HighLightColor = Color.Transparent;
            Opacity = 1.0;
        }

        public void SetHighlightColor()
        {
            // The color is read from app resources on each call, and half opacity is applied
            // alongside it.
            HighLightColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple_Highlight);
            Opacity = 0.5;
        }

        private bool _isSeparatorVisible = true;

        /// <summary>
        /// Names the target a menu row leads to when chosen.
        /// </summary>
        public enum LinkAction
        {
            Inbox,
            UpdatePhoto,
            MyGoals,
            FitnessExperience,
            HeightAndWeight,
            MyMembership,
            Upgrade,
            LinkMembership,
            Join,
            Logout,
            TermsOfUse,
            AppSupport,
            ClubSupport,
            Privacy,
            BlockedFeature,
            Debug,
            FindAClub,
            EditProfilePage,
            ReferAFriend,
            Faq,
            QrCodeScanner,
            LiveStreaming,
            CheckInHistory,
            BillingInfo,
            BillingHistory,
            GuestList,
            iFit,
            ClubCapacity,
            AgreementInfo,
            PFWelcomePacket,
            Settings,
            ActivityHistory,
            BlackCard,
            AddGymMembership,
            LinkMyGymMembership,
            PFClasses,
            AddDigitalMembership,
            PremiumContent,
            None,
            QuickWorkouts,
            SubscriptionInfo,
            ClubTour
        }
    }
}
