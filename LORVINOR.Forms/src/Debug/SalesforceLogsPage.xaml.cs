/*
 * A debug page that shows the current user's id and the Salesforce service's device id, contact
 * key and SDK state. The page binds to a view model that fills these values when its appearing
 * command runs, and each property raises a change notification only when its value changes. While
 * the page is visible, Android's soft input mode is switched to Pan, and the earlier mode is
 * restored when the page disappears. The text-change handlers keep the first value shown in each
 * entry or editor and undo later edits.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Core.Salesforce;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend.Salesforce;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace LORVINOR.Forms.Debug
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalesforceLogsPage : ContentPageBase
    {
        /// <summary>
        /// Holds the soft input mode that was active before OnAppearing switched it, so
        /// OnDisappearing can put it back.
        /// </summary>
        WindowSoftInputModeAdjust softInputMode;

        public SalesforceLogsPage()
        {
            InitializeComponent();
            this.BindingContext = new SalesforceLogsViewModel(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Read before the switch on the next line; reversing the two would save Pan and lose
            // the original mode.
            this.softInputMode = Application.Current.On<Android>().GetWindowSoftInputModeAdjust();
            Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Application.Current.On<Android>().UseWindowSoftInputModeAdjust(this.softInputMode);
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (ExtendedEntry)sender;

            // The first value assigned while Text was still null, such as the bound value, is kept
            // as the placeholder.
            if (e.OldTextValue == null)
            {
                entry.Placeholder = e.NewTextValue;
                return;
            }

            // Any later change puts the kept value back, so typed edits are undone.
            entry.Text = entry.Placeholder;
        }

        private void EditorTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Editor)sender;

            if (e.OldTextValue == null)
            {
                entry.Placeholder = e.NewTextValue;
                return;
            }

            // Same rule as the entry handler, applied to a multi-line Editor.
            entry.Text = entry.Placeholder;
        }
    }

    public class SalesforceLogsViewModel : ViewModelBase
    {
        private string userId;

        public SalesforceLogsViewModel(ContentPageBase pageBase) : base(pageBase)
        {
        }

        /// <summary>
        /// Each read of this property creates a new Command wrapping OnAppear.
        /// </summary>
        public Command AppearingCommand =>
            new Command(async () => await OnAppear());

        private async Task OnAppear()
        {
            // If the manager, the details or the user is null, UserId keeps its previous value.
            BffUser user = Dependencies.UserManager?.UserDetails?.User;
            if (user != null)
                UserId = user.GaldalinUserId;

            ISalesforceService service = Dependencies.SalesforceService;
            this.DeviceId = service.GetDeviceId();
            this.ContactKey = service.GetContactKey();
            // Adds a line break after each comma that comes right before a quote, so {"a":1,"b":2}
            // becomes {"a":1, then "b":2} on the next line, which puts each key on its own line.
            this.SdkStateJson = service.GetSdkState().Replace(",\"", ",\n\"");
        }

        public string UserId
        {
            get => userId;

            set
            {
                // Ordinal comparison; two nulls also count as equal, so no notification is raised.
                if (string.Equals(this.userId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.userId = value;
                this.OnPropertyChanged(nameof(this.UserId));
            }
        }

        private string deviceId;

        public string DeviceId
        {
            get => deviceId;

            set
            {
                if (string.Equals(this.deviceId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.deviceId = value;
                this.OnPropertyChanged(nameof(this.DeviceId));
            }
        }

        private string contactKey;

        public string ContactKey
        {
            get => contactKey;

            set
            {
                if (string.Equals(this.contactKey, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.contactKey = value;
                this.OnPropertyChanged(nameof(this.ContactKey));
            }
        }

        private string sdkStateJson;

        public string SdkStateJson
        {
            get => sdkStateJson;

            set
            {
                if (string.Equals(this.sdkStateJson, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.sdkStateJson = value;
                this.OnPropertyChanged(nameof(this.SdkStateJson));
            }
        }
    }
}
