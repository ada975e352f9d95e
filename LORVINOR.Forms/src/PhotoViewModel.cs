/*
 * Drives the profile-photo step of profile editing: it holds the photo bytes, button texts and
 * visibility flags the page binds to, and shares the photo with the EditProfileViewModel it is
 * given. The constructor picks the starting layout from whether the flow is onboarding and whether
 * a picture was already saved. The primary button either opens an action sheet or commits the
 * photo, and the secondary button reopens the sheet or skips the step. Either choice on the sheet
 * runs behind a permission check, loads image bytes and pushes a CropView. The CropView's
 * callbacks switch the page to its confirm state and reload the displayed image.
 */
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PhotoViewModel : ViewModelBase
    {
        /// <summary>
        /// Only SavePhoto is tested, in GetPictureCommandHandler; any other value, including the
        /// default TakeFirstPhoto, closes the editor without uploading.
        /// </summary>
        public enum CTAButtonAction
        {
            TakeFirstPhoto,
            SavePhoto
        }

        private readonly IPermissionService _permissionService;

        /// <summary>
        /// This class reads IsOnboarding, ProfilePictureSaved and ProfilePicture from this instance
        /// and writes ProfilePicture and ProfilePictureSaved back to it.
        /// </summary>
        private EditProfileViewModel editProfileViewModel;

        /// <summary>
        /// Comes from the saved profile, then holds the uncropped camera or gallery bytes, then the
        /// cropped result.
        /// </summary>
        private byte[] profilePicture;
        public byte[] ProfilePicture
        {
            get => profilePicture;
            set => SetProperty(ref profilePicture, value);
        }

        private string primaryButtonText = "Let's Do It!";
        public string PrimaryButtonText
        {
            get => primaryButtonText;
            set => SetProperty(ref primaryButtonText, value);
        }

        public CTAButtonAction PrimaryButtonAction { get; set; }

        private string secondaryButtonText = "Skip for now";
        public string SecondaryButtonText
        {
            get => secondaryButtonText;
            set => SetProperty(ref secondaryButtonText, value);
        }

        private bool pictureTaken;
        public bool PictureTaken
        {
            get => pictureTaken;
            set => SetProperty(ref pictureTaken, value);
        }

        private string labelText = "Let's choose your profile picture.";
        public string LabelText
        {
            get => labelText;
            set => SetProperty(ref labelText, value);
        }

        /// <summary>
        /// Set false when a camera capture starts; set true again when the capture gives no file,
        /// or when the crop view reports a result or a cancel.
        /// </summary>
        private bool buttonsEnabled = true;
        public bool ButtonsEnabled
        {
            get => buttonsEnabled;
            set => SetProperty(ref buttonsEnabled, value);
        }

        /// <summary>
        /// Uses the in-memory bytes when there are any, otherwise asks the service for the stored
        /// photo. The change is raised by hand because profileImage is assigned directly rather
        /// than through SetProperty.
        /// </summary>
        public async Task ReloadProfileImage()
        {
            if (profilePicture != null)
            {
                // The lambda opens a new MemoryStream over the current bytes each time
                // Xamarin.Forms asks for the stream.
                profileImage = ImageSource.FromStream(() => new MemoryStream(profilePicture));
            }
            else
            {
                profileImage = await GALDALINServices.GetProfilePhoto();
            }

            OnPropertyChanged(nameof(ProfileImage));
        }

        private Xamarin.Forms.ImageSource profileImage;
        /// <summary>
        /// Until ReloadProfileImage has assigned a non-null source, the bundled default picture is
        /// shown.
        /// </summary>
        public Xamarin.Forms.ImageSource ProfileImage => 
            profileImage ?? ImageResourceExtension.GetImageNamed("ProfileDefault.png");

        private bool showSecondaryButton = true;
        public bool ShowSecondaryButton
        {
            get => showSecondaryButton;
            set => SetProperty(ref showSecondaryButton, value);
        }

        private string titleText = "Say Cheese!";
        public string TitleText
        {
            get => titleText;
            set => SetProperty(ref titleText, value);
        }

        private bool showTitle = true;
        public bool ShowTitle
        {
            get => showTitle;
            set => SetProperty(ref showTitle, value);
        }

        private string photoText = "Looking good!\nWant to use this photo?";
        public string PhotoText
        {
            get => photoText;
            set => SetProperty(ref photoText, value);
        }
        

        public ICommand GetPictureCommand => LazyCommandInitializer(() => new ExtendedCommand
                      (GetPictureCommandHandler, this, "PhotoViewModel.GetPicture"));

        public ICommand SecondaryButtonCommand => LazyCommandInitializer(() => new ExtendedCommand
                      (SecondaryButtonHandler, this, "PhotoViewModel.SecondaryButton"));

        public PhotoViewModel(ContentPageBase pageBase, EditProfileViewModel profileViewModel, IPermissionService permissionService) : base(pageBase)
        {
            _permissionService = permissionService;
            editProfileViewModel = profileViewModel;

            if (editProfileViewModel.IsOnboarding)
            {
                ShowSecondaryButton = true;
            }

            // Reuses a photo already saved in this flow, so the page opens in its confirm state
            // instead of its capture state.
            if (editProfileViewModel.ProfilePictureSaved)
            {
                ProfilePicture = editProfileViewModel.ProfilePicture;
                PictureTaken = true;
            }
            else
            {
                PictureTaken = false;
            }

            // Only edits outside onboarding change the layout here. During onboarding the field
            // initializers stand, and PrimaryButtonAction keeps its default, TakeFirstPhoto.
            if(!editProfileViewModel.IsOnboarding && !PictureTaken)
            {
                TitleText = "Say Cheese!";
                LabelText = "Let's choose your profile picture.";
                PrimaryButtonText = "Let's Do It!";
                PrimaryButtonAction = CTAButtonAction.TakeFirstPhoto;
                ShowSecondaryButton = false;
                SecondaryButtonText = "Hmm, let's try this again...";
            }
            else if(!editProfileViewModel.IsOnboarding && PictureTaken)
            {
                ShowTitle = false;
                ShowSecondaryButton = true;
                PhotoText = "Looking good!\nWant to use this photo?";
                SecondaryButtonText = "Let's try another...";
                PrimaryButtonText = "Love It!";
                PrimaryButtonAction = CTAButtonAction.SavePhoto;
            }

            // Not awaited: the constructor returns at once, and ProfileImage shows the default
            // until the load finishes.
            Task.Run(ReloadProfileImage);
        }

        /// <summary>
        /// With no picture, the action sheet opens. During onboarding, a picture is marked saved
        /// and the flow moves to the next step. Outside onboarding, the photo is uploaded only when
        /// the action is SavePhoto, and the editor closes in both cases.
        /// </summary>
        private void GetPictureCommandHandler()
        {
            if (!PictureTaken)
            {
                OpenActionSheet();
            }
            else
            {
                if (editProfileViewModel.IsOnboarding)
                {
                    editProfileViewModel.ProfilePictureSaved = true;

                    editProfileViewModel.PhotoStepCompletedCommand.Execute(null);
                }
                else
                {
                    if (PrimaryButtonAction == CTAButtonAction.SavePhoto)
                    {
                        editProfileViewModel.ProfilePictureSaved = true;
                        // The upload runs in the background; the close call below does not wait
                        // for it.
                        Task.Run(editProfileViewModel.UpdateProfilePicture);
                    }

                    editProfileViewModel.CloseWithoutSaveHandler();
                }
            }
        }

        /// <summary>
        /// After a picture exists, this button offers another try through the sheet; before that,
        /// it skips the step. Outside onboarding with no picture, the constructor hides this
        /// button.
        /// </summary>
        private void SecondaryButtonHandler()
        {
            if (PictureTaken)
            {
                OpenActionSheet();
            }
            else
            {
                editProfileViewModel.SkipPhoto();
            }
        }

        private async Task OpenCameraHandler()
        {
            // The capture runs only through RunWithPermission for the Camera permission; the title
            // and description strings are passed along with it.
            await _permissionService.RunWithPermission<Xamarin.Essentials.Permissions.Camera>(async () =>
            {
                await TakeAndSavePictureAsync();
            }, Strings.General_CameraPermissionsTitle, Strings.General_CameraPermissionsDescription);
        }

        private async Task PickImageHandler()
        {
            await _permissionService.RunWithPermission<Xamarin.Essentials.Permissions.Photos>(async () =>
            {
                await PickImageFromGallery();
                return;
            }, Strings.General_PhotosPermissionsTitle, Strings.General_PhotosPermissionsDescription);
        }

        private async Task PickImageFromGallery()
        {
            // Whatever stream comes back is disposed only after the crop page has been pushed. A
            // null stream changes nothing, and ButtonsEnabled was never cleared on this path.
            using (var stream = await NativeUIService.ShowPhotoLibraryUI(-1))
            {
                if (stream != null)
                {
                    // These uncropped bytes replace ProfilePicture before cropping. If the crop is
                    // cancelled, they stay there while PictureTaken and the texts stay unchanged.
                    ProfilePicture = stream.ToArray();

                    await Task.Delay(200);

                    await PushPageModalAsync(new CropView(ProfilePicture, OnImageCropped, OnImageCropCancel));
                }
            }
        }

        /// <summary>
        /// A null image only re-enables the buttons. Otherwise the layout becomes the constructor's
        /// picture-taken layout, and the bytes are copied to the edit view model.
        /// ProfilePictureSaved is not set here; that waits for the primary button.
        /// </summary>
        private void OnImageCropped(byte[] image)
        {
            ButtonsEnabled = true;

            if (image != null)
            {
                ProfilePicture = image;

                SecondaryButtonText = "Let's try another...";
                ShowTitle = false;
                PhotoText = "Looking good!\nWant to use this photo?";
                PrimaryButtonText = "Love It!";
                PrimaryButtonAction = CTAButtonAction.SavePhoto;
                PictureTaken = true;
                ShowSecondaryButton = true;

                editProfileViewModel.ProfilePicture = ProfilePicture;

                Task.Run(ReloadProfileImage);
            }
        }

        private void OnImageCropCancel()
        {
            ButtonsEnabled = true;
        }

        /// <summary>
        /// Captures a photo, copies it to a file in the cache directory, reads it back into memory,
        /// deletes the file, then opens the cropper.
        /// </summary>
        private async Task TakeAndSavePictureAsync()
        {
            // Stays empty when the capture returns null or throws before the path is built, which
            // sends the method to the else branch below.
            string tempFile = string.Empty;

            ButtonsEnabled = false;

            try
            {
                var result = await MediaPicker.CapturePhotoAsync();

                if (result != null)
                {
                    tempFile = Path.Combine(FileSystem.CacheDirectory, result.FileName);

                    // Save to disk

                    using var stream = await result.OpenReadAsync();
                    // Both streams are using declarations, so they are disposed when the if block
                    // ends, before the file is checked and read below.
                    using var newStream = File.OpenWrite(tempFile);

                    await stream.CopyToAsync(newStream);
                }
            }
            catch (Exception)
            {
                // Exceptions are only logged; the file-existence check below decides what happens
                // next.
                Logger.Current.Debug("CapturePhotoAsync exception");
            }

            if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile))
            {
                ProfilePicture = File.ReadAllBytes(tempFile);

                // The cache copy is removed once its bytes are in memory.
                File.Delete(tempFile);

                await Task.Delay(100);

                await PushPageModalAsync(new CropView(ProfilePicture, OnImageCropped, OnImageCropCancel));
            }
            else
            {
                // No file means no CropView and therefore no callback, so the buttons are
                // re-enabled here.
                ButtonsEnabled = true;
            }
        }

        private async void OpenActionSheet()
        {
            var actions = new[] {"Photo Library", "Take Photo"};

            // The result is the text of the chosen button, so the comparisons below must match the
            // entries in actions exactly. Cancel, or any other result, does nothing.
            var result = await UserDialogs.Instance.ActionSheetAsync(null, "Cancel", null, null, actions);

            if (result == "Take Photo")
            {
                await OpenCameraHandler();
            }
            else if (result == "Photo Library")
            {
                await PickImageHandler();
            }
        }

        private void OnAppear(object obj)
        {
            // Reloads the displayed image in the background, the same way the constructor and the
            // crop callback do.
            Task.Run(ReloadProfileImage);
        }
    }
}
