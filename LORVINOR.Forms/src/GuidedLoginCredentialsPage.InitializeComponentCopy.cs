/*
 * Builds the email-then-password sign-in page's controls in code.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class GuidedLoginCredentialsPage : ContentPageBase
    {
        /// <summary>
        /// Bound X constraints place the email and password panels side by side.
        /// </summary>
        private void InitializeComponent()
        {
            InverseBoolConverter inverseBoolConverter = new InverseBoolConverter();
            Title = Strings.SignIn;
            Resources.Add("InverseBoolConverter", inverseBoolConverter);

            #region ScrollView

            scrollView = new ScrollView
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.StartAndExpand,
            };
            #endregion


            #region Content View
            StackLayout contentView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            #endregion

            #region Logo Image
            Image logoImage = new Image
            {
                Margin = new Thickness(20, 30, 20, 30),
                HeightRequest = 150,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension
                {
                    Source = "logo@3x.png",
                }).ProvideValue(null),
                AutomationId = "SignInLogo"
            };
            contentView.Children.Add(logoImage);
            #endregion

            #region username/password view

            #region email
            EmailEntry = new ExtendedEntry
            {
                Margin = new Thickness(0, 0, 0, 6),
                BackgroundColor = Color.White,
                Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString("Email") as Keyboard,
                ReturnType = ReturnType.Go,
                AutomationId = "EmailInput"
            };
            EmailEntry.SetBinding(VisualElement.IsEnabledProperty, "IsBusy", converter: inverseBoolConverter);
            EmailEntry.SetBinding(Entry.ReturnCommandProperty, "NextCommand");
            EmailEntry.SetBinding(Entry.TextProperty, "Email", BindingMode.TwoWay);

            ExtendedLabel emailErrorLabel = new ExtendedLabel
            {
                Margin = new Thickness(0, 0, 0, 6),
                HeightRequest = 20,
                Style = App.Current.Resources["Global-Styles-Label-ValidationError"] as Style,
                TextCase = ExtendedLabel.Casing.None,
                AutomationId = "EmailValidationErrorText"
            };
            emailErrorLabel.SetBinding(Label.TextProperty, "ErrorText");

            ActivityIndicator emailNextActivityIndicator = new ActivityIndicator();
            AbsoluteLayout.SetLayoutBounds(emailNextActivityIndicator, new Rectangle(.5, .5, 22, 22));
            AbsoluteLayout.SetLayoutFlags(emailNextActivityIndicator, AbsoluteLayoutFlags.PositionProportional);
            emailNextActivityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            emailNextActivityIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            ExtendedLabel emailNextLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = App.Current.Resources["Global-Styles-ButtonContents-PrimaryA"] as Style,
                Text = Strings.Next,
                TextCase = ExtendedLabel.Casing.None,
                AutomationId = "EmailNextText"
            };
            emailNextLabel.SetBinding(VisualElement.IsVisibleProperty, "IsBusy", converter: inverseBoolConverter);

            ExtendedContentView emailNextButton = new ExtendedContentView
            {
                Style = App.Current.Resources["Global-Styles-Button-PrimaryA"] as Style,
                AutomationId = "EmailNextButton",
                Content = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Children =
                    {
                        emailNextActivityIndicator,
                        emailNextLabel
                    }
                }
            };
            emailNextButton.SetBinding(ExtendedContentView.CommandProperty, "NextCommand");
            emailNextButton.SetBinding(VisualElement.IsEnabledProperty, "IsBusy", converter: inverseBoolConverter);

            #region create account
            ExtendedContentView createAccountButton = new ExtendedContentView
            {
                Padding = new Thickness(20),
                BackgroundColor = Color.Transparent,
                Style = App.Current.Resources["Global-Styles-Button-PrimaryA"] as Style,
                AutomationId = "CreateAccountButton",
                Content = new ExtendedLabel
                {
                    FontFamily = App.Current.Resources["Global-Fonts-FontName-Body"] as string,
                    FontSize = (double)App.Current.Resources["Global-Fonts-Size-Body"],
                    Style = App.Current.Resources["Global-Styles-ButtonContents-PrimaryA"] as Style,
                    Text = Strings.CreateAnAccount,
                    TextCase = ExtendedLabel.Casing.None,
                    TextColor = (Color)App.Current.Resources["Global-Colors-PFPurple"],
                    AutomationId = "CreateAccountText"
                }
            };
            createAccountButton.SetBinding(ExtendedContentView.CommandProperty, "CreateAccountCommand");
            #endregion

            StackLayout emailStackLayout = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new ExtendedLabel
                    {
                        Margin = new Thickness(0, 0, 0, 6),
                        Style = App.Current.Resources["Global-Styles-Label-H4"] as Style,
                        Text = Strings.Email,
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "EmailText"
                    },
                    EmailEntry,
                    emailErrorLabel,
                    new BoxView
                    {
                        HeightRequest = 10
                    },
                    emailNextButton,
                    createAccountButton
                }
            };

            RelativeLayout.SetWidthConstraint(emailStackLayout, Constraint.RelativeToParent((p) => { return p.Width - 40; }));
            emailStackLayout.SetBinding(RelativeLayout.XConstraintProperty, "EmailXConstraint");
            RelativeLayout.SetYConstraint(emailStackLayout, Constraint.Constant(0));
            #endregion

            #region password
            PasswordEntry = new ExtendedEntry
            {
                BackgroundColor = Color.White,
                ReturnType = ReturnType.Go,
                AutomationId = "PasswordInput",
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeNone)
            };
            PasswordEntry.SetBinding(VisualElement.IsEnabledProperty, "IsBusy", converter: inverseBoolConverter);
            PasswordEntry.SetBinding(Entry.IsPasswordProperty, "IsPasswordConcealed");
            PasswordEntry.SetBinding(Entry.ReturnCommandProperty, "SignInCommand");
            PasswordEntry.SetBinding(Entry.TextProperty, "Password", BindingMode.TwoWay);

            Image hidePasswordImage = new Image
            {
                Margin = new Thickness(0),
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.End,
                IsTabStop = false,
                Source = "HiddenEye.png",
                WidthRequest = 20,
                AutomationId = "HidePassword"
            };
            hidePasswordImage.SetBinding(VisualElement.IsVisibleProperty, "IsPasswordConcealed", converter: inverseBoolConverter);
            TapGestureRecognizer hidePasswordTap = new TapGestureRecognizer();
            hidePasswordTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangePasswordVisibility");
            hidePasswordImage.GestureRecognizers.Add(hidePasswordTap);

            Image showPasswordImage = new Image
            {
                Margin = new Thickness(0),
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.End,
                IsTabStop = false,
                Source = "VisibilityEye.png",
                WidthRequest = 20,
                AutomationId = "ShowPassword"
            };
            showPasswordImage.SetBinding(VisualElement.IsVisibleProperty, "IsPasswordConcealed");
            TapGestureRecognizer showPasswordTap = new TapGestureRecognizer();
            showPasswordTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangePasswordVisibility");
            showPasswordImage.GestureRecognizers.Add(showPasswordTap);

            ExtendedLabel passwordErrorLabel = new ExtendedLabel
            {
                Margin = new Thickness(0, 0, 0, 6),
                MinimumHeightRequest = 20,
                Style = App.Current.Resources["Global-Styles-Label-ValidationError"] as Style,
                TextCase = ExtendedLabel.Casing.None,
                AutomationId = "PasswordValidationErrorText"
            };
            passwordErrorLabel.SetBinding(Label.TextProperty, "ErrorText");

            ActivityIndicator signInActivityIndicator = new ActivityIndicator();
            AbsoluteLayout.SetLayoutBounds(signInActivityIndicator, new Rectangle(.5, .5, 22, 22));
            AbsoluteLayout.SetLayoutFlags(signInActivityIndicator, AbsoluteLayoutFlags.PositionProportional);
            signInActivityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            signInActivityIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            ExtendedLabel signInLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = App.Current.Resources["Global-Styles-ButtonContents-PrimaryA"] as Style,
                Text = Strings.SignIn,
                TextCase = ExtendedLabel.Casing.None,
                AutomationId = "SignInText"
            };
            signInLabel.SetBinding(VisualElement.IsVisibleProperty, "IsBusy", converter: inverseBoolConverter);

            ExtendedContentView signInButton = new ExtendedContentView
            {
                Style = App.Current.Resources["Global-Styles-Button-PrimaryA"] as Style,
                AutomationId = "SignInButton",
                Content = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Children =
                    {
                        signInActivityIndicator,
                        signInLabel
                    }
                }
            };
            signInButton.SetBinding(ExtendedContentView.CommandProperty, "SignInCommand");
            signInButton.SetBinding(VisualElement.IsEnabledProperty, "IsBusy", converter: inverseBoolConverter);

            #region forgot password
            ExtendedContentView forgotPasswordButton = new ExtendedContentView
            {
                Padding = new Thickness(20),
                BackgroundColor = Color.Transparent,
                Style = App.Current.Resources["Global-Styles-Button-PrimaryA"] as Style,
                AutomationId = "ForgotPasswordButton",
                Content = new ExtendedLabel
                {
                    FontFamily = App.Current.Resources["Global-Fonts-FontName-Body"] as string,
                    FontSize = (double)App.Current.Resources["Global-Fonts-Size-Body"],
                    Style = App.Current.Resources["Global-Styles-ButtonContents-PrimaryA"] as Style,
                    Text = Strings.ForgotYourPassword,
                    TextCase = ExtendedLabel.Casing.None,
                    TextColor = (Color)App.Current.Resources["Global-Colors-PFPurple"],
                    AutomationId = "ForgotPasswordText"
                }
            };
            forgotPasswordButton.SetBinding(ExtendedContentView.CommandProperty, "ForgotPasswordCommand");
            #endregion

            StackLayout passwordStackLayout = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new ExtendedLabel
                    {
                        Margin = new Thickness(0, 0, 0, 6),
                        Style = App.Current.Resources["Global-Styles-Label-H4"] as Style,
                        Text = Strings.Password,
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "PasswordText"
                    },
                    new StackLayout
                    {
                        Margin = new Thickness(0, 0, 0, 6),
                        Padding = new Thickness(0),
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            PasswordEntry,
                            hidePasswordImage,
                            showPasswordImage
                        }
                    },
                    passwordErrorLabel,
                    new BoxView
                    {
                        HeightRequest = 10
                    },
                    signInButton,
                    forgotPasswordButton
                }
            };

            RelativeLayout.SetWidthConstraint(passwordStackLayout, Constraint.RelativeToParent((p) => { return p.Width - 40; }));
            passwordStackLayout.SetBinding(RelativeLayout.XConstraintProperty, "PasswordXConstraint");
            RelativeLayout.SetYConstraint(passwordStackLayout, Constraint.Constant(0));
            #endregion

            RelativeLayout emailPasswordLayout = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    emailStackLayout,
                    passwordStackLayout
                }
            };

            contentView.Children.Add(emailPasswordLayout);
            #endregion

            scrollView.Content = contentView;
            Content = scrollView;
        }
    }
}
