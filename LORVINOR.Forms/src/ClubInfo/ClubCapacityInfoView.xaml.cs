/*
 * Exposes this stack layout's name label publicly and lets callers show or hide its handle.
 */
namespace LORVINOR.Forms.ClubInfo
{
    using LORVINOR.Core.Interfaces;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class ClubCapacityInfoView : StackLayout
    {
        public Label ClubNameLabel => this.PrivateClubNameLabel;

        /// <summary>
        /// Reads and writes Handle.IsVisible directly, so it keeps no separate state.
        /// </summary>
        public bool ShowHandle
        {
            get { return this.Handle.IsVisible; }
            set { this.Handle.IsVisible = value; }
        }

    }
}
