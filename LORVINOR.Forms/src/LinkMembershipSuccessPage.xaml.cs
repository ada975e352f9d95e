/*
 * Builds a page bound to a view model whose one command moves the state machine to a home state
 * with rapid polling switched on.
 */
using System.Windows.Input;
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The player has linked their membership.
    /// </summary>
    public partial class LinkMembershipSuccessPage : ContentPageBase
    {
        public LinkMembershipSuccessPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model and passes itself in.
            BindingContext = new LinkMembershipSuccessViewModel(this);
            On<iOS>().SetUseSafeArea(true);
        }
    }

    public class LinkMembershipSuccessViewModel : ViewModelBase
    {
        public LinkMembershipSuccessViewModel(ContentPageBase pageBase)
            : base(pageBase, null)
        {
        }

        private ICommand linkMembershipCommand;
        public ICommand LinkMembershipCommand {
            get {
                // The command is created through LazyCommandInitializer, keyed by the property
                // name, and wraps LinkMembershipHandler.
                return LazyCommandInitializer(() => new ExtendedCommand(LinkMembershipHandler, this, "LinkAccountViewModel.LinkMembership", true, true, true, null), nameof(LinkMembershipCommand));
            }
        }

        private void LinkMembershipHandler() {
            // The home state gets GALDALINServices.UserFitnessProfileIsSetUp as read when the
            // command runs.
            StateMachine.Run(new HomeState(GALDALINServices.UserFitnessProfileIsSetUp) { ShouldRapidPoll = true });
        }
    }
}
