/*
 * Holds one agreement document row's data; only IsDocumentLoading raises PropertyChanged, so bound
 * views follow the loading state but not later Id or Name changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One agreement document in the list: its id and name, and whether it is being downloaded.
    /// </summary>
    public class AgreementDocumentViewModel : INotifyPropertyChanged
    {
        bool _isDocumentLoading;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDocumentLoading
        {
            get => _isDocumentLoading;
            set
            {
                // Setting the same value again raises no event, so bindings are not refreshed
                // needlessly.
                if (_isDocumentLoading == value)
                {
                    return;
                }

                _isDocumentLoading = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, here "IsDocumentLoading".
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
