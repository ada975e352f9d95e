/*
 * Holds the bindable text, image and link values for one perks cell, and raises a change notice
 * for a property only when its new value differs from the stored one.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PFPerksCellViewModel: BindableObject
    {
        #region Fields
        /// <summary>
        /// Each backing field is written only through its property setter, so every real change is
        /// followed by a notice.
        /// </summary>
        private string _url;
        private string _titleText;
        private string _subTitleText;
        private string _image;
        private string _description;
        private FormattedString _descriptionFormattedString;
        private string _linkText;
        #endregion

        #region Properties
        public string Url
        {
            get => _url;
            set
            {
                // Ordinal comparison counts a case change such as "a" to "A" as a new value;
                // setting null over null raises nothing.
                if (string.Equals(_url, value, StringComparison.Ordinal)) return;
                _url = value;

                OnPropertyChanged(nameof(Url));
            }
        }

        public string TitleText
        {
            get => _titleText;
            set
            {
                if (string.Equals(_titleText, value, StringComparison.Ordinal)) return;
                _titleText = value;

                OnPropertyChanged(nameof(TitleText));
            }
        }

        public string SubTitleText
        {
            get => _subTitleText;
            set
            {
                if (string.Equals(_subTitleText, value, StringComparison.Ordinal)) return;
                _subTitleText = value;

                OnPropertyChanged(nameof(SubTitleText));
            }
        }

        /// <summary>
        /// Holds the image as a string rather than an image source; how the string is turned into
        /// an image is left to the binding.
        /// </summary>
        public string Image
        {
            get => _image;
            set
            {
                if (string.Equals(_image, value, StringComparison.Ordinal)) return;
                _image = value;

                OnPropertyChanged(nameof(Image));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;

                OnPropertyChanged(nameof(Description));
            }
        }

        public FormattedString DescriptionFormattedString
        {
            get => _descriptionFormattedString;
            set
            {
                // Compared with object Equals, because a FormattedString has no string comparison;
                // setting the same instance again raises nothing.
                if (Equals(_descriptionFormattedString, value)) return;
                _descriptionFormattedString = value;

                OnPropertyChanged(nameof(DescriptionFormattedString));
            }
        }

        /// <summary>
        /// The visible link label, kept separate from the target held in Url.
        /// </summary>
        public string LinkText
        {
            get => _linkText;
            set
            {
                if (string.Equals(_linkText, value, StringComparison.Ordinal)) return;
                _linkText = value;

                OnPropertyChanged(nameof(LinkText));
            }
        }
        #endregion
    }
}
