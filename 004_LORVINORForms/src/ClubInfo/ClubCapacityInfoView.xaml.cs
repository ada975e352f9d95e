namespace LORVINOR.Forms.ClubInfo
{
    using LORVINOR.Core.Facades;
    using LORVINOR.Core.Interfaces;
    using LORVINOR.Core.ServiceAbstractions;
    using LORVINOR.Core.Services;
    using LORVINOR.Core.Utilities.EventSystem;
    using LORVINOR.DTO.Social;
    using LORVINOR.Utilities.Logs;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCapacityInfoView : StackLayout
    {
        public Label ClubNameLabel => this.PrivateClubNameLabel;

        /// <summary>
        /// Stored nowhere else; reading returns the handle's current visibility, even if changed
        /// directly.
        /// </summary>
        public bool ShowHandle
        {
            get { return this.Handle.IsVisible; }
            set { this.Handle.IsVisible = value; }
        }

        public ClubCapacityInfoView()
        {
            // Handle and PrivateClubNameLabel stay null until this runs.
            this.InitializeComponent();
        }
    }
}
