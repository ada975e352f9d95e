/*
 * Shows one profile-edit step as a standalone page. The constructor builds an EditProfileViewModel
 * for the given profile and sets Content to one of four step views, chosen by carouselPage. On
 * disappearing, the height/weight step closes its pickers; on the navigation-bar back button, the
 * fitness-experience step's token is cancelled if that step was built.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using System.Threading;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SingleEditProfilePage : ContentPageBase
	{
	    /// <summary>
	    /// Created only for carouselPage 1 and null otherwise, which is why it is cancelled with a
	    /// null-conditional call.
	    /// </summary>
	    private CancellationTokenSource fitnessExperienceCancellationTokenSource;
	    private readonly IPermissionService _permissionService;


		public SingleEditProfilePage (int carouselPage, LORVINOR.Models.MemberProfile profile)
		{
            _permissionService = Dependencies.Get<IPermissionService>();

            InitializeComponent ();

            // Whichever step is built wraps this single EditProfileViewModel.
            var profileViewModel = new EditProfileViewModel(this, false, profile, _permissionService);
            // Any carouselPage value other than 0 to 3 leaves Content as InitializeComponent set
            // it.
            switch (carouselPage)
		    {
                case 0:
                    Content = new FitnessGoalEditProfileView(new FitnessGoalsViewModel(this, profileViewModel));
                    break;
                case 1:
		            fitnessExperienceCancellationTokenSource = new CancellationTokenSource();
                    Content = new FitnessExperienceEditProfileView(new FitnessExperiencesViewModel(this, profileViewModel, fitnessExperienceCancellationTokenSource.Token));
                    break;
                case 2:
                    Content = new HeightWeightEditProfileView(new HeightWeightViewModel(this, profileViewModel));
                    break;
                case 3:
                    Content = new PhotoEditProfileView(new PhotoViewModel(this, profileViewModel, _permissionService));
                    break;
            }
		}


	    protected override void OnDisappearing()
	    {
	        if (Content is HeightWeightEditProfileView heightWeightView)
	        {
	            heightWeightView.CloseAndDisablePickers();
            }

	        base.OnDisappearing();
	    }

            protected override void NavigationBarBackButtonClicked(NavBarBackButtonClickArgs args)
            {
                // Cancels the token handed to FitnessExperiencesViewModel before the base back
                // handling runs.
                fitnessExperienceCancellationTokenSource?.Cancel();
                base.NavigationBarBackButtonClicked(args);
            }
    }
}
