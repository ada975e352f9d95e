/*
 * Backs a support request form. The constructor builds the request-type labels and the phone-type
 * options, preselects the phone type for the running platform, copies the signed-in user's name
 * and email, and attaches the validation rules. While the page is showing, it listens for user
 * detail changes. On submit, ValidateInput sets the per-field invalid flags. If the input passes,
 * the code builds a SupportRequest from the bound properties plus the hidden metadata and posts it
 * while a full-screen loading overlay is shown. A screenshot can be picked from the photo library
 * and is kept as bytes along with a preview image.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Plugin.PushNotification;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

using Strings = LORVINOR.Forms.Resources.Strings;

namespace LORVINOR.Forms
{
    public class SupportRequestViewModel : ViewModelBase
    {

        /// <summary>
        /// Used only by PickImageHandler, to wrap the photo library picker in a Photos permission
        /// request.
        /// </summary>
        private readonly IPermissionService _permissionService;

    #region "Private fields"

        /// <summary>
        /// Comes from the optional constructor argument, so it may be null, and is sent unchanged
        /// as the request's HiddenMetadata.
        /// </summary>
        private Dictionary<string, string> metadata;

        /// <summary>
        /// Stays null until an image is picked; the bytes go into the request exactly as read from
        /// the picker stream.
        /// </summary>
        private byte[] screenshot;

        /// <summary>
        /// Holds one of the display labels from RequestTypesList, which is turned back into an enum
        /// by RequestTypeStringToEnum at submit time.
        /// </summary>
        private string requestTypeSelected;

        private bool phoneTypeInvalid;

        private bool requestTypeInvalid;

        private bool issueDescriptionInvalid;

        /// <summary>
        /// These wrappers get their Value copied from FirstName, LastName and Email only inside
        /// ValidateInput, so their validation state reflects the last submit attempt, not live
        /// typing.
        /// </summary>
        private ValidatableObject<string> checkFirstName = new ValidatableObject<string>();
        private ValidatableObject<string> checkLastName = new ValidatableObject<string>();

        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string email = string.Empty;
        /// <summary>
        /// Holds a PhoneTypes name produced by ToString, such as "Android". It stays empty on
        /// platforms other than Android and iOS until the user picks an option, and empty fails
        /// validation.
        /// </summary>
        private string phoneTypeSelected = string.Empty;
        private string issueDescription = string.Empty;

        private ImageSource imagePreview;

        private SmartObservableCollection<PhoneTypeViewModel> phoneType = new SmartObservableCollection<PhoneTypeViewModel>();

        private ValidatableObject<string> checkEmail = new ValidatableObject<string>();

        /// <summary>
        /// Created on first use by OverlayPage and then reused for every submit.
        /// </summary>
        private ContentPage overlayPage;

        private string screenshotAdded = string.Empty;

    #endregion

    #region "Constructors"

        /// <summary>
        /// PhoneList reads Page and SelectPhoneTypeCommand, so it relies on base(page) having run.
        /// AddValidationRules must run only once, because each call appends rules again.
        /// </summary>
        public SupportRequestViewModel(ContentPageBase page, IPermissionService permissionService, Dictionary<string, string> metadata = null) : base(page)
        {
            _permissionService = permissionService;

            RequestTypesList = GetListOfRequestTypes();
            PhoneList();

            // Fills the name and email at construction; live updates start only when the page's
            // Appearing event fires.
            RefreshUserData();

            this.metadata = metadata;

            AddValidationRules();

            // Page_Disappearing removes both of these handlers, so once the page has disappeared,
            // a later reappearance no longer re-subscribes to user detail changes.
            Page.Appearing += Page_Appearing;
            Page.Disappearing += Page_Disappearing;
        }

        private ContentPage OverlayPage
        {
            get
            {
                // The null-coalescing assignment builds the overlay once, and every later read
                // returns that same instance.
                return overlayPage ?? (overlayPage = new ContentPage
                {
                    BackgroundColor = Color.FromHex("#CC241234"),
                    Content = new StackLayout
                    {
                        Children =
                        {
                            new LoadingSpinnerView {
                                IsLoading = true,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = Strings.LoadingSpinner_Text
                            }
                        }
                    }
                });
            }
        }

        public bool SuggestUserGoElsewhere
        {
            // True only when the SeparateClubAndMembershipSupport setting is on and the state
            // machine is currently in a HomeState.
            get => AppConfiguration.Current.Get(x => x.Settings.SeparateClubAndMembershipSupport) && Dependencies.StateMachine.CurrentState is HomeState;
        }

    #endregion

    #region "Public properties"

        public string FirstName
        {
            get => firstName;
            set => SetProperty(ref firstName, value);
        }

        public string LastName
        {
            get => lastName;
            set => SetProperty(ref lastName, value);
        }

        public string Email
        {
            get => email;
            set => SetProperty(ref email, value);
        }

        public ValidatableObject<string> CheckFirstName
        {
            get => checkFirstName;
            set => SetProperty(ref checkFirstName, value);
        }

        public ValidatableObject<string> CheckLastName
        {
            get => checkLastName;
            set => SetProperty(ref checkLastName, value);
        }

        public ValidatableObject<string> CheckEmail
        {
            get => checkEmail;
            set => SetProperty(ref checkEmail, value);
        }

        public string PhoneTypeSelected
        {
            get => phoneTypeSelected;
            set => SetProperty(ref phoneTypeSelected, value);
        }

        public string IssueDescription
        {
            get => issueDescription;
            set => SetProperty(ref issueDescription, value);
        }

        public byte[] Screenshot
        {
            get => screenshot;
            set => SetProperty(ref screenshot, value);
        }

        public string RequestTypeSelected
        {
            get => requestTypeSelected;
            set => SetProperty(ref requestTypeSelected, value);
        }

        /// <summary>
        /// Assigned once in the constructor with no change notification, so replacing the list
        /// later would not update bindings.
        /// </summary>
        public List<string> RequestTypesList { get; set; }

        public SmartObservableCollection<PhoneTypeViewModel> PhoneType
        {
            get => phoneType;
            set => SetProperty(ref phoneType, value);
        }

        public bool PhoneTypeInvalid
        {
            get => phoneTypeInvalid;
            set => SetProperty(ref phoneTypeInvalid, value);
        }

        public bool RequestTypeInvalid
        {
            get => requestTypeInvalid;
            set => SetProperty(ref requestTypeInvalid, value);
        }

        public bool IssueDescriptionInvalid
        {
            get => issueDescriptionInvalid;
            set => SetProperty(ref issueDescriptionInvalid, value);
        }

        public string ScreenshotAdded
        {
            get => screenshotAdded;
            set => SetProperty(ref screenshotAdded, value);
        }

        public ImageSource ImagePreview
        {
            get => imagePreview;
            set => SetProperty(ref imagePreview, value);
        }

    #endregion

    #region Commands

        public ICommand ClubSupportCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    // The command is obtained through LazyCommandInitializer, keyed by the
                    // property name.
                    return new ExtendedCommand(ClubSupportHandler, this, "SupportRequestViewModel.ClubSupport");
                }, nameof(ClubSupportCommand));
            }
        }


        public ICommand SelectPhoneTypeCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    // The generic command passes the tapped PhoneTypeViewModel to
                    // SelectPhoneTypeHandler as its parameter.
                    return new ExtendedCommand<PhoneTypeViewModel>(SelectPhoneTypeHandler, this, "SupportRequestViewModel.SelectPhoneType");
                }, nameof(SelectPhoneTypeCommand));
            }
        }

        public ICommand EnterFeedbackCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(EnterFeedbackHandler, this, "SupportRequestViewModel.EnterFeedback");
                }, nameof(EnterFeedbackCommand));
            }
        }

        public ICommand PickImageCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(PickImageHandler, this, "SupportRequestViewModel.PickImage");
                }, nameof(PickImageCommand));
            }
        }
    #endregion

        #region Commands Handlers

        private async Task ClubSupportHandler()
        {
            var page = await ClubSupportPage.CreatePage(ChooseAClubPage.ChooserMode.ClubSupport);
            await PushPageAsync(page);
        }

        /// <summary>
        /// Keeps a single selection. For example, tapping Android while iPhone is selected sets
        /// Android's IsSelected to true, clears iPhone's, and sets PhoneTypeSelected to "Android".
        /// Items are compared by PhoneType, not by reference, so any item with the same type keeps
        /// its state.
        /// </summary>
        private void SelectPhoneTypeHandler(PhoneTypeViewModel selectedPhoneType)
        {
            selectedPhoneType.IsSelected = true;
            foreach (PhoneTypeViewModel item in PhoneType)
            {
                if (selectedPhoneType.PhoneType != item.PhoneType)
                {
                    item.IsSelected = false;
                }
            }

            // The enum name is stored as a string so that PhoneTypeStringToEnum can convert it
            // back when the request is built.
            PhoneTypeSelected = selectedPhoneType.PhoneType.ToString();

        }

        private async Task EnterFeedbackHandler()
        {
            // When validation fails, nothing is posted; the invalid flags and validation messages
            // set by ValidateInput are the only feedback.
            if (ValidateInput())
            {
                // The overlay covers the UI for the whole post and is hidden once the awaited call
                // returns, whether it succeeded or not.
                Dependencies.NativeUIService.ShowGlobalOverlay(OverlayPage);

                var model = new SupportRequest();

                var requestType = model.RequestTypeStringToEnum(RequestTypeSelected);
                var phoneType = model.PhoneTypeStringToEnum(PhoneTypeSelected);

                model.FirstName = FirstName;
                model.LastName = LastName;
                model.Email = Email;
                model.PhoneTypeSelected = phoneType;
                model.RequestTypeSelected = requestType;
                model.IssueDescription = IssueDescription;
                model.Screenshot = Screenshot;
                model.HiddenMetadata = metadata;

                // A false result means the request was not accepted, and the failure branch below
                // handles it.
                var wasFeedbackSubmitted = await Dependencies.GALDALINServices.PostSupportRequest(model);

                Dependencies.NativeUIService.HideGlobalOverlay();

                if (wasFeedbackSubmitted)
                {
                    await UserDialogs.Instance.AlertAsync(AppConfiguration.Current.Get(x => x.Settings.SupportRequestSuccessMessage), string.Empty, Strings.General_OkText);
                    // The page is dismissed only after the success alert is closed. On failure the
                    // page stays open with the entered data intact, so the user can resend.
                    DismissPage();
                }
                else
                {
                    await UserDialogs.Instance.AlertAsync("An unexpected error has occurred. Please try again.", string.Empty, Strings.General_OkText);
                }
            }
        }


        #region Completion Events

        private void Page_Appearing(object sender, EventArgs e)
        {
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;

        }

        /// <summary>
        /// Unhooking Appearing and Disappearing here ends this view model's page event handling
        /// after the first disappearance.
        /// </summary>
        private void Page_Disappearing(object sender, EventArgs e)
        {
            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;

            Page.Appearing -= Page_Appearing;
            Page.Disappearing -= Page_Disappearing;
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            RefreshUserData();
        }

        /// <summary>
        /// The null-conditional chain means a missing UserManager, details object or user sets all
        /// three fields to null rather than empty. The not-null-or-empty rules then reject those
        /// fields at submit time.
        /// </summary>
        private void RefreshUserData()
        {
            BffUserDetails userDetails = Dependencies.UserManager?.UserDetails;

            FirstName = userDetails?.User?.GivenName;
            LastName = userDetails?.User?.FamilyName;
            Email = userDetails?.User?.Email;
        }

        #endregion

        #endregion

       
        #region "Private methods"

        /// <summary>
        /// All three validators run, and all three flags are set, before anything is returned, so
        /// every invalid field shows its message at once. For example, with an empty description
        /// and no phone type, both IssueDescriptionInvalid and PhoneTypeInvalid become true and the
        /// method returns false.
        /// </summary>
        private bool ValidateInput()
        {

            CheckEmail.Value = Email;
            CheckFirstName.Value = FirstName;
            CheckLastName.Value = LastName;

            CheckFirstName.Validate();
            CheckLastName.Validate();
            CheckEmail.Validate();

            bool valid = true;

            // IsNullOrEmpty lets a whitespace-only description through as valid.
            if (string.IsNullOrEmpty(IssueDescription))
            {
                valid = false;
                IssueDescriptionInvalid = true;
            }
            else
            {
                IssueDescriptionInvalid = false;
            }

            if (string.IsNullOrEmpty(RequestTypeSelected))
            {
                valid = false;
                RequestTypeInvalid = true;
            }
            else
            {
                RequestTypeInvalid = false;
            }

            if (string.IsNullOrEmpty(PhoneTypeSelected))
            {
                valid = false;
                PhoneTypeInvalid = true;
            }
            else
            {
                PhoneTypeInvalid = false;
            }

            return CheckFirstName.IsValid
                && CheckLastName.IsValid
                && CheckEmail.IsValid
                && valid;
        }

        private void AddValidationRules()
        {

            CheckFirstName.ValidationRules.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Please enter your first name."
            });

            CheckLastName.ValidationRules.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Please enter your last name."
            });

            CheckEmail.ValidationRules.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Please enter a valid email address."
            });

            // Email carries two rules with the same message, so an empty address and a malformed
            // one show identical text.
            CheckEmail.ValidationRules.Add(new IsValidEmailFormatRule<string>
            {
                ValidationMessage = "Please enter a valid email address."
            });
        }

        private List<string> GetListOfRequestTypes()
        {
            var requestTypes = new List<string>();
            // Labels are added in the order Enum.GetValues returns the values, which follows their
            // underlying numbers. Any RequestTypes value without a case below adds no label.
            foreach (var requestType in Enum.GetValues(typeof(RequestTypes)))
            {
                if (requestType is RequestTypes)
                {
                    switch ((RequestTypes)requestType)
                    {
                        // These exact strings are what RequestTypeSelected holds and what reaches
                        // RequestTypeStringToEnum, so editing a label changes the input that
                        // conversion receives.
                        case RequestTypes.CoolIdeasForApp:
                            requestTypes.Add("Cool ideas for the app");
                            break;
                        case RequestTypes.ProblemLoggingIn:
                            requestTypes.Add("Problem logging In");
                            break;
                        case RequestTypes.ProblemWithWorkouts:
                            requestTypes.Add("Problem with workouts");
                            break;
                        case RequestTypes.ProblemWithSessions:
                            requestTypes.Add("Problem with sessions (PE@LORVINOR)");
                            break;
                        case RequestTypes.ProblemWithProfile:
                            requestTypes.Add("Problem with my profile");
                            break;
                        case RequestTypes.ProblemLinkingMembership:
                            requestTypes.Add("Problem linking membership");
                            break;
                        case RequestTypes.ProblemLoggingActivity:
                            requestTypes.Add("Problem logging activity");
                            break;
                        case RequestTypes.ProblemWithDashboard:
                            requestTypes.Add("Problem with my dashboard");
                            break;
                        case RequestTypes.Other:
                            requestTypes.Add("Other (describe)");
                            break;
                    }
                    
                }
            }
            return requestTypes;
        }

        private void PhoneList()
        {
            var isAndroid = false;
            var isIOS = false;

            // The two checks are independent. On any other platform neither flag is set, no option
            // starts selected, and PhoneTypeSelected stays empty until the user chooses.
            if(Device.RuntimePlatform == Device.Android)
            {
                isAndroid = true;
                PhoneTypeSelected = PhoneTypes.Android.ToString();
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                isIOS = true;
                PhoneTypeSelected = PhoneTypes.iPhone.ToString();
            }
            // iPhone is listed first and Android second, and both items share the same
            // SelectPhoneTypeCommand instance.
            PhoneType.Add(new PhoneTypeViewModel(Page,SelectPhoneTypeCommand) { PhoneType = PhoneTypes.iPhone, IsSelected = isIOS});
            PhoneType.Add(new PhoneTypeViewModel(Page, SelectPhoneTypeCommand) { PhoneType = PhoneTypes.Android, IsSelected = isAndroid });
        }

        private async Task PickImageHandler()
        {
            // The gallery picker is passed to RunWithPermission for Permissions.Photos, together
            // with the localized title and description strings.
            await _permissionService.RunWithPermission<Permissions.Photos>(async () => {
                await PickImageFromGallery();
            }, Strings.General_PhotosPermissionsTitle, Strings.General_PhotosPermissionsDescription);
        }

        private async Task PickImageFromGallery()
        {
            // The using block disposes the returned stream. A null stream leaves any earlier
            // screenshot and preview unchanged.
            using (var stream = await Dependencies.NativeUIService.ShowPhotoLibraryUI(0.25))
            {
                if (stream != null)
                {
                    // The bytes are copied out before the stream is disposed at the end of the
                    // using block.
                    Screenshot = stream.ToArray();
                    ScreenshotAdded = "Screenshot attached";
                    // The factory reads the Screenshot property each time it is invoked and wraps
                    // it in a fresh MemoryStream, so the preview always reflects the current
                    // bytes.
                    ImagePreview = ImageSource.FromStream(() => new MemoryStream(Screenshot));
                }
            }
        }

        #endregion

    }
}
