/*
 * Extends the search bar with five bindable boolean flags: hide underline, hide search icon, hide
 * cancel button, and two magnifier icon choices, all defaulting to false. Each wrapper setter
 * stores its value through SetValue and then raises a change notification under the property's
 * name. The static getters take any SearchBar and read the matching flag only when the instance is
 * an ExtendedSearchBar. A plain SearchBar gets false, so code holding only the base type can ask
 * about these flags without casting or checking the type first.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ExtendedSearchBar : SearchBar
    {
        /// <summary>
        /// Registered with CreateAttached but read and written here through the instance wrappers
        /// below; the default false means the underline shows unless a caller opts out.
        /// </summary>
        public static readonly BindableProperty HideUnderlineProperty =
            BindableProperty.CreateAttached("HideUnderline", typeof(bool), typeof(ExtendedSearchBar), false);

        public static readonly BindableProperty HideSearchIconProperty =
            BindableProperty.CreateAttached("HideSearchIcon", typeof(bool), typeof(ExtendedSearchBar), false);

        public static readonly BindableProperty HideSearchCancelProperty =
            BindableProperty.CreateAttached("HideSearchCancel", typeof(bool), typeof(ExtendedSearchBar), false);

        /// <summary>
        /// nameof keeps the registered name in step with the wrapper property, unlike the string
        /// literals used for the three flags above.
        /// </summary>
        public static readonly BindableProperty UseCustomMagIconProperty = 
            BindableProperty.CreateAttached(
                nameof(UseCustomMagIcon), 
                typeof(bool), typeof(ExtendedSearchBar), 
                false);
        
        public static readonly BindableProperty UseThinMagIconProperty = 
            BindableProperty.CreateAttached(
                nameof(UseThinMagIcon), 
                typeof(bool), 
                typeof(ExtendedSearchBar), 
                false);

        public bool HideUnderline
        {
            get => (bool)GetValue(HideUnderlineProperty);
            set
            {
                SetValue(HideUnderlineProperty, value);
                // This explicit notification is unconditional, so listeners hear about the
                // property even when the same value is assigned again.
                OnPropertyChanged("HideUnderline");
            }
        }

        public bool HideSearchIcon
        {
            get => (bool)GetValue(HideSearchIconProperty);
            set
            {
                SetValue(HideSearchIconProperty, value);
                OnPropertyChanged("HideSearchIcon");
            }
        }

        public bool HideSearchCancel
        {
            get => (bool)GetValue(HideSearchCancelProperty);
            set
            {
                SetValue(HideSearchCancelProperty, value);
                OnPropertyChanged("HideSearchCancel");
            }
        }

        public bool UseCustomMagIcon
        {
            get => (bool) GetValue(UseCustomMagIconProperty);
            set
            {
                SetValue(UseCustomMagIconProperty, value);
                OnPropertyChanged("UseCustomMagIcon");
            }
        }
        
        public bool UseThinMagIcon
        {
            get => (bool) GetValue(UseThinMagIconProperty);
            set
            {
                SetValue(UseThinMagIconProperty, value);
                OnPropertyChanged("UseThinMagIcon");
            }
        }

        public static bool GetIsUnderlineHidden(SearchBar searchBar)
        {
            var result = false;
            // A null searchBar fails the pattern match, so the method returns false rather than
            // throwing.
            if(searchBar is ExtendedSearchBar extendedSearchBar)
            {
                result = extendedSearchBar.HideUnderline;
            }
            return result;
        }

        public static bool GetSearchIconHidden(SearchBar searchBar)
        {
            var result = false;
            if (searchBar is ExtendedSearchBar extendedSearchBar)
            {
                result = extendedSearchBar.HideSearchIcon;
            }
            return result;
        }

        public static bool GetSearchCancelHidden(SearchBar searchBar)
        {
            var result = false;
            if (searchBar is ExtendedSearchBar extendedSearchBar)
            {
                result = extendedSearchBar.HideSearchCancel;
            }
            return result;
        }

        /// <summary>
        /// Both icon flags can be true at the same time; nothing in this class makes
        /// UseCustomMagIcon and UseThinMagIcon exclusive.
        /// </summary>
        public static bool GetUseCustomMagIcon(SearchBar searchBar)
        {
            var result = false;
            if (searchBar is ExtendedSearchBar extendedSearchBar) {
                result = extendedSearchBar.UseCustomMagIcon;
            }

            return result;
        }

        public static bool GetUseThinMagIcon(SearchBar searchBar) {
            var result = false;
            if (searchBar is ExtendedSearchBar extendedSearchBar) {
                result = extendedSearchBar.UseThinMagIcon;
            }

            return result;
        }
    }
}
