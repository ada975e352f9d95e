/*
 * Shows a welcome line built from the signed-in user's given name, and offers two actions: open
 * the profile editor with freshly fetched profile data, or go straight to the home screen. The
 * name is read once at construction and again whenever the user manager raises its details-changed
 * event, which is handled only between the page appearing and disappearing.
 */
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Interfaces;
using LORVINOR.DTO;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    public class IntroEditProfileViewModel : ViewModelBase
    {
        #region Private Properties
        private string firstName = string.Empty;

        #endregion

        #region Constructors
        /// <summary>
        /// The name is loaded here so the welcome text is filled before the page first appears and
        /// before any change event is subscribed.
        /// </summary>
        public IntroEditProfileViewModel(ContentPageBase page) : base(page)
        {
            Page.Appearing += Page_Appearing;
            Page.Disappearing += Page_Disappearing;
            RefreshUI();
        }
        #endregion

        #region Public Properties  
        public string FirstName
        {
            get
            {
                return firstName;
            }
            // WelcomeText is computed from FirstName and has no setter, so its change is raised
            // here to keep bound views in step.
            set
            {
                SetProperty(ref firstName, value);
                OnPropertyChanged(nameof(WelcomeText));
            }
        }
        public String WelcomeText
        {
            get
            {                
                // A null name is formatted as empty, so the welcome line still renders.
                return string.Format(Strings.Welcome_Name_WithStringFormat, FirstName);
            }
        }
        #endregion

        #region Commands
        public ICommand EditProfileCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(EditProfileHandler, this, "EditProfileViewModel.EditProfile"), nameof(EditProfileCommand));
            }
        }
        public ICommand CloseWithoutSaveCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(CloseWithoutSaveHandler, this, "EditProfileViewModel.CloseWithoutSave"), nameof(CloseWithoutSaveCommand));
            }
        }
        #endregion

        #region Commands
        public void CloseWithoutSaveHandler()
        {
            App.Current?.ShowHome();
        }

        /// <summary>
        /// The profile fetch finishes before the editor page is pushed.
        /// </summary>
        public async Task EditProfileHandler()
        {
            var profile = (await Dependencies.GALDALINServices.GetProfile(false)).Result;
            await PushPageAsync(new EditProfilePage(true, profile), true);
        }
        #endregion

        #region Function Helpers
        private void RefreshUI()
        {
            // Any missing link in this chain leaves FirstName null.
            FirstName = Dependencies.UserManager?.UserDetails?.User?.GivenName;
        }
        #endregion

        #region Event Handlers
        private void Page_Appearing(object sender, EventArgs e)
        {
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;
        }

        /// <summary>
        /// Detaching here stops change events from refreshing this view model once its page is
        /// hidden.
        /// </summary>
        private void Page_Disappearing(object sender, EventArgs e)
        {
            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;
            Page.Appearing -= Page_Appearing;
            Page.Disappearing -= Page_Disappearing;
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            RefreshUI();
        }
        #endregion
    }
}
