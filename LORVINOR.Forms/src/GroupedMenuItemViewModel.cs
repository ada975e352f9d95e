/*
 * Holds the bindable state of one collapsible menu group: its icon, arrow icon, group kind, title,
 * expanded, loading and animation flags, a decoration opacity, and the items listed under it. Each
 * property setter skips a value equal to the current one and otherwise raises PropertyChanged
 * under the property's name, so bound views refresh only on real changes. Expanding or collapsing
 * is signalled through ExpandEventHandler, while an opacity change is pushed to the group and to
 * every item at once.
 */
using System;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
    public class GroupedMenuItemViewModel:BindableObject
    {
        public event EventHandler ExpandEventHandler;

        private ImageSource image;
        public ImageSource Image
        {
            get
            {
                return image;
            }
            set
            {
                // The static Equals returns true for the same reference or for null to null, and
                // otherwise uses the ImageSource's own equality, so assigning an equal source
                // raises nothing.
                if (Equals(image, value))
                {
                    return;
                }
                image = value;
                OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// Starts as the down-arrow SVG, converted from this resource string by ImageSource's
        /// implicit string conversion.
        /// </summary>
        private ImageSource arrowImage = "resource://LORVINOR.Forms.Resources.SvgImages.ic_arrow_down.svg";
        public ImageSource ArrowImage
        {
            get
            {
                return arrowImage;
            }
            set
            {
                if (Equals(arrowImage, value))
                {
                    return;
                }
                arrowImage = value;
                OnPropertyChanged("ArrowImage");
            }
        }
        public enum GroupType
        {
            /// <summary>
            /// Profile
            /// </summary>
            Profile,
            /// <summary>
            /// My Account
            /// </summary>
            MyAccount,
            /// <summary>
            /// My Club
            /// </summary>
            MyClub,
            /// <summary>
            /// Black Card
            /// </summary>
            BlackCard,
            /// <summary>
            /// Referral Program
            /// </summary>
            ReferralProgram,
            /// <summary>
            /// Settings
            /// </summary>
            Setting,
            /// <summary>
            /// Help
            /// </summary>
            Help,
            /// <summary>
            /// Legal
            /// </summary>
            Legal
        }

        private GroupType menuGroupType;
        public GroupType MenuGroupType
        {
            get
            {
                return menuGroupType;
            }
            set
            {
                if (menuGroupType == value)
                {
                    return;
                }
                menuGroupType = value;
                OnPropertyChanged("MenuGroupType");
            }
        }

        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Help" to "help" raises Title,
                // while null to null returns early.
                if (String.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private bool animation;
        public bool Animation
        {
            get
            {
                return animation;
            }
            set
            {
                if (animation == value)
                {
                    return;
                }
                animation = value;
                OnPropertyChanged("Animation");
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }
       
        private bool _isLoading;
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    OnPropertyChanged("IsLoading");
                }
            }
        }

        private double decorationBoxViewOpacity;

        public double DecorationBoxViewOpacity
        {
            get
            {
                return decorationBoxViewOpacity;
            }
            set
            {
                // Exact double comparison: 0.5 to 0.5 returns early, but 0.5 to 0.5000001 raises
                // the change.
                if(decorationBoxViewOpacity == value)
                {
                    return;
                }
                decorationBoxViewOpacity = value;
                OnPropertyChanged("DecorationBoxViewOpacity");
            }
        }

        public GroupedListViewModel<MenuItemViewModel> MenuItems { get; }

        /// <summary>
        /// MenuItems is created only here and has no setter, so every caller and binding shares one
        /// list instance; Add and Reset change its contents in place.
        /// </summary>
        public GroupedMenuItemViewModel()
        {
            MenuItems = new GroupedListViewModel<MenuItemViewModel>();
        }

        public void Add(MenuItemViewModel item)
            => MenuItems.Add(item);

        /// <summary>
        /// Builds an item with only Text and Action set, so every other item property keeps its
        /// default.
        /// </summary>
        public void Add(string text, MenuItemViewModel.LinkAction action)
        {
            MenuItemViewModel item = new MenuItemViewModel(){Text = text, Action = action};
            MenuItems.Add(item);
        }

       
        public void Reset(System.Collections.Generic.IEnumerable<MenuItemViewModel> range)
            => MenuItems.Reset(range);

        /// <summary>
        /// Animation is stored before the event fires so handlers can read it. This method does not
        /// change IsExpanded itself, and with no subscribers only Animation changes.
        /// </summary>
        public void ExpandCollapseMenuSection(bool animation=true)
        {
            Animation = animation;
            ExpandEventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies one opacity to the decoration and to each item's sub-menu text. For example, 0.3
        /// sets DecorationBoxViewOpacity and every SubMenuTextOpacity to 0.3, while an empty group
        /// changes only the decoration.
        /// </summary>
        public void UpdateSubMenuVisibility(double opacity)
        {
            DecorationBoxViewOpacity = opacity;
            MenuItems.ForEach(item=>item.SubMenuTextOpacity = opacity);
        }
    }
}
