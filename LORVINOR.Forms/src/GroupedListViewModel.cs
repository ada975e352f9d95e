using LORVINOR.Utilities;
using System;

namespace LORVINOR.Forms
{
    public class GroupedListViewModel<T> : SmartObservableCollection<T>
    {
        private String _displayName;

        public String DisplayName
        {
            get => _displayName;
            set
            {
                // check to see if the value has changed to prevent unnecessary property changed notifications
                if (String.Equals(_displayName, value, StringComparison.Ordinal))
                    return;

                _displayName = value;

                OnPropertyChanged(nameof(DisplayName));
            }
        }
    }
}
