/*
 * View model for a form of contact, birth, gender and address details that sends them to the
 * account service. The constructor builds one entry view model per field, prefilling and locking
 * name and email from the user manager, and gathers all but the second address line into a
 * required list whose validity gates IsSubmitEnable. Each entry's ValidationCommand runs an
 * emptiness check that sets that entry's error and re-raises IsSubmitEnable. SubmitHandler runs
 * those checks plus postal code and birth date parsing, sends an account update through
 * ProcessRequest, and on success pops the page and refreshes the user details in the background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public class PaymentUserInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by the caller; when true, a successful submit also removes the page directly beneath
        /// this one before popping.
        /// </summary>
        readonly bool fromDigitalMembershipPage;
        readonly IUserManager _userManager;

        EntryWithErrorViewModel firstNameViewModel;

        /// <summary>
        /// Like the other entry properties below, the setter skips notification when the same
        /// instance is assigned again; the instances are created once in InitializeEntryViewModels.
        /// </summary>
        public EntryWithErrorViewModel FirstNameViewModel
        {
            get => firstNameViewModel;
            set
            {
                if (Equals(firstNameViewModel, value))
                    return;
                firstNameViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel lastNameViewModel;

        public EntryWithErrorViewModel LastNameViewModel
        {
            get => lastNameViewModel;
            set
            {
                if (Equals(lastNameViewModel, value))
                    return;
                lastNameViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel emailViewModel;

        public EntryWithErrorViewModel EmailViewModel
        {
            get => emailViewModel;
            set
            {
                if (Equals(emailViewModel, value))
                    return;
                emailViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel phoneViewModel;

        public EntryWithErrorViewModel PhoneViewModel
        {
            get => phoneViewModel;
            set
            {
                if (Equals(phoneViewModel, value))
                    return;
                phoneViewModel = value;
                OnPropertyChanged();
            }
        }

        PickerEntryWithErrorViewModel<string> birthDateViewModel;

        public PickerEntryWithErrorViewModel<string> BirthDateViewModel
        {
            get => birthDateViewModel;
            set
            {
                if (Equals(birthDateViewModel, value))
                    return;
                birthDateViewModel = value;
                OnPropertyChanged();
            }
        }

        PickerEntryWithErrorViewModel<string> genderViewModel;

        public PickerEntryWithErrorViewModel<string> GenderViewModel
        {
            get => genderViewModel;
            set
            {
                if (Equals(genderViewModel, value))
                    return;
                genderViewModel = value;
                OnPropertyChanged();
            }
        }

        PickerEntryWithErrorViewModel<string> countryViewModel;

        public PickerEntryWithErrorViewModel<string> CountryViewModel
        {
            get => countryViewModel;
            set
            {
                if (Equals(countryViewModel, value))
                    return;
                countryViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel addressLine1ViewModel;

        public EntryWithErrorViewModel AddressLine1ViewModel
        {
            get => addressLine1ViewModel;
            set
            {
                if (Equals(addressLine1ViewModel, value))
                    return;
                addressLine1ViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel addressLine2ViewModel;

        public EntryWithErrorViewModel AddressLine2ViewModel
        {
            get => addressLine2ViewModel;
            set
            {
                if (Equals(addressLine2ViewModel, value))
                    return;
                addressLine2ViewModel = value;
                OnPropertyChanged();
            }
        }


        EntryWithErrorViewModel zipCodeViewModel;

        public EntryWithErrorViewModel ZipCodeViewModel
        {
            get => zipCodeViewModel;
            set
            {
                if (Equals(zipCodeViewModel, value))
                    return;
                zipCodeViewModel = value;
                OnPropertyChanged();
            }
        }

        EntryWithErrorViewModel cityViewModel;

        public EntryWithErrorViewModel CityViewModel
        {
            get => cityViewModel;
            set
            {
                if (Equals(cityViewModel, value))
                    return;
                cityViewModel = value;
                OnPropertyChanged();
            }
        }

        PickerEntryWithErrorViewModel<string> stateViewModel;

        public PickerEntryWithErrorViewModel<string> StateViewModel
        {
            get => stateViewModel;
            set
            {
                if (Equals(stateViewModel, value))
                    return;
                stateViewModel = value;
                OnPropertyChanged();
            }
        }

        public string SubmitBtnText => Strings.Submit;

        List<EntryWithErrorViewModel> requiredFields;

        /// <summary>
        /// IsSubmitEnable is derived from this list, so replacing the list also notifies it.
        /// </summary>
        List<EntryWithErrorViewModel> _requiredFields
        {
            get => requiredFields;
            set
            {
                if (Equals(requiredFields, value))
                    return;
                requiredFields = value;
                OnPropertyChanged(nameof(IsSubmitEnable));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each of these is null when the user manager, its details or the user is missing; they
        /// prefill the locked entries and supply the names sent on submit.
        /// </summary>
        string UserName => _userManager?.UserDetails?.User?.GivenName;
        string LastName => _userManager?.UserDetails?.User?.FamilyName;
        string Email => _userManager?.UserDetails?.User?.Email;

        /// <summary>
        /// Recomputed on every read: true only when each required entry reports IsModalValid. The
        /// optional second address line isn't in the list, so it never blocks submit.
        /// </summary>
        public bool IsSubmitEnable => _requiredFields.All(x => x.IsModalValid);


        /// <summary>
        /// Exact pattern for ParseBirthDate with the invariant culture: "07 03 1990" parses as 7
        /// March 1990, while "07/03/1990" is rejected.
        /// </summary>
        public string BirthDateFormat => "dd MM yyyy";

        /// <summary>
        /// The user manager must be stored before InitializeEntryViewModels runs, because the name
        /// and email initializers read it.
        /// </summary>
        public PaymentUserInfoViewModel(ContentPageBase page, bool fromDigitalMembershipPage, IUserManager userManager) : base(page)
        {
            this.fromDigitalMembershipPage = fromDigitalMembershipPage;
            _userManager = userManager;
            InitializeEntryViewModels();
        }
        /// <summary>
        /// Each ValidationCommand lambda reads the property, not a captured instance, so it checks
        /// whichever entry the property holds when the command runs.
        /// </summary>
        void InitializeEntryViewModels()
        {
            // Name and email are filled from the user manager and disabled, so the user can't edit
            // them.
            FirstNameViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(FirstNameViewModel); }),
                Placeholder = $"{Strings.FirstNameText}",
                Value = UserName,
                IsEnable = false
            };

            LastNameViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(LastNameViewModel); }),
                Placeholder = $"{Strings.LastNameText}",
                Value = LastName,
                IsEnable = false
            };

            EmailViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(EmailViewModel); }),
                Placeholder = $"{Strings.Email}",
                Value = Email,
                IsEnable = false
            };

            PhoneViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(PhoneViewModel); }),
                Placeholder = $"{Strings.Phone}"
            };

            // The date range is fixed at construction: from 130 years before now up to now.
            BirthDateViewModel = new PickerEntryWithErrorViewModel<string>(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(BirthDateViewModel); }),
                Placeholder = $"{Strings.DateofBirth}",
                MaxDate = DateTime.Now,
                MinDate = DateTime.Now.AddYears(-130)
            };

            // Gender starts on the NotSpecified display name, so it passes the emptiness check
            // without a choice; submit turns that value back into an empty string.
            GenderViewModel = new PickerEntryWithErrorViewModel<string>(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(GenderViewModel); }),
                Placeholder = $"{Strings.Gender}",
                Source = EnumHelperExtensions.GetAllDisplayNames<Gender>(),
                Value = EnumHelperExtensions.DisplayName(Gender.NotSpecified)
            };

            // Countries are listed by display name and the choice only drives the state list; no
            // country is placed in the request.
            CountryViewModel = new PickerEntryWithErrorViewModel<string>(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(CountryViewModel); }),
                Placeholder = $"{Strings.Country}",
                Source = EnumHelperExtensions.GetAllDisplayNames<PaymentInfoCountry>(),
                ValueChanged = (val) =>
                {
                    // This lambda reads StateViewModel when it runs, and that entry is created
                    // further down, so the callback must not fire before initialization finishes.
                    // A new country clears the state, enables the state picker only when a country
                    // is chosen and reloads its provinces.
                    StateViewModel.IsEnable = !string.IsNullOrWhiteSpace(val);
                    StateViewModel.Value = string.Empty;
                    StateViewModel.Source = GetState(CountryViewModel.Value);
                }
            };

            CityViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(CityViewModel); }),
                Placeholder = $"{Strings.City}"
            };

            StateViewModel = new PickerEntryWithErrorViewModel<string>(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(StateViewModel); }),
                Placeholder = $"{Strings.StateProvince}"
            };

            AddressLine1ViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(AddressLine1ViewModel); }),
                Placeholder = $"{Strings.AddressLine}"
            };

            // Optional: its command does nothing and it is left out of the required list.
            AddressLine2ViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { }),
                Placeholder = $"{Strings.AddressLineOptional}"
            };

            ZipCodeViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() => { CheckIfValueEmpty(ZipCodeViewModel); }),
                Placeholder = $"{Strings.ZipCode}"
            };

            // The setter raises IsSubmitEnable; this order is the order in which SubmitHandler
            // runs the checks.
            _requiredFields = new List<EntryWithErrorViewModel>
            {
                FirstNameViewModel,
                LastNameViewModel,
                EmailViewModel,
                PhoneViewModel,
                BirthDateViewModel,
                GenderViewModel,
                CountryViewModel,
                AddressLine1ViewModel,
                ZipCodeViewModel,
                CityViewModel,
                StateViewModel
            };
            OnPropertyChanged(nameof(IsSubmitEnable));
        }

        /// <summary>
        /// A null, empty or whitespace value gets the required-field error; otherwise the error is
        /// cleared. IsSubmitEnable is re-raised so the submit button state follows.
        /// </summary>
        void CheckIfValueEmpty(EntryWithErrorViewModel model)
        {
            model.Error = string.IsNullOrWhiteSpace(model.Value) ? Strings.ErrorRequiredField : string.Empty;
            OnPropertyChanged(nameof(IsSubmitEnable));
        }

        public ICommand SubmitCommand => LazyCommandInitializer(() => new ExtendedCommand(this.SubmitHandler, this, commandName: "PaymentUserInfo." + nameof(SubmitCommand)), nameof(SubmitCommand));

        async System.Threading.Tasks.Task SubmitHandler()
        {
            // Running every command first puts the required-field errors on all empty entries at
            // once, not just on the first one.
            _requiredFields.ForEach(x =>
            {
                x.ValidationCommand?.Execute(null);
            });
            // These two run after the emptiness checks, so their errors replace a cleared error
            // rather than being cleared by it; the gate below is read only after all of them.
            ValidateCardPostalCode();
            var dateOfBirth = ParseBirthDate();

            if (IsSubmitEnable)
            {
                // Names come from the user manager rather than from the entries; email and country
                // aren't sent. BirthDate is DateTime.MinValue when the field was empty or didn't
                // parse.
                BffAccountUpdateRequest accountUpdateRequest = new BffAccountUpdateRequest
                {
                    FamilyName = LastName,
                    GivenName = UserName,
                    MemberDetails = new MemberDetails
                    {
                        Gender = GenderViewModel.Value == EnumHelperExtensions.DisplayName(Gender.NotSpecified) ? string.Empty : GenderViewModel.Value,
                        Address = new Address
                        {
                            AddressLine1 = AddressLine1ViewModel.Value,
                            AddressLine2 = AddressLine2ViewModel.Value,
                            City = CityViewModel.Value,
                            State = StateViewModel.Value,
                            ZipCode = ZipCodeViewModel.Value
                        },
                        BirthDate =  dateOfBirth,
                        Telephone = PhoneViewModel.Value
                    }
                };

                var isUpdated = await ProcessRequest(galdalin => galdalin.UpdateAccountInfo(accountUpdateRequest));

                // On a failed update the error popup shows and the page stays open with its input.
                if (!isUpdated.Result)
                {
                    ShowServiceError();
                    return;
                }

                if (fromDigitalMembershipPage)
                {
                    // Removing the page beneath first means the pop below returns to the page
                    // before it.
                    RemoveDigitalMembershipPageFromStack();
                }

                await PopPageAsync(true);
                // Runs after the pop and isn't awaited, so the handler finishes while the forced
                // refresh of user details continues.
                UpdateUserProfile();
            }
        }

        async void UpdateUserProfile()
        {
            await _userManager.LookupUserDetails(CacheRetrievalMode.ForceRefresh);
        }

        void ShowServiceError()
        {
            ExtendedConfirmationPopup popup;
            var confirmationPopupOptions = new PopupOptionModel()
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                IgnoreClickOutside = false
            };
            popup = new ExtendedConfirmationPopup(Strings.General_ErrorOccurredDescription, confirmationPopupOptions);
            // The popup isn't awaited, so the caller returns while it is on screen.
            popup.ShowAsync().DoNotAwait();
        }

        List<string> GetState(string country)
        {
            // Enum.TryParse matches member names, so a display name that differs from its member
            // name, or an empty country, yields an empty state list.
            if (!Enum.TryParse(country, out PaymentInfoCountry selectedCountry))
            {
                return new List<string>();
            }
            return CountryInfo.GetProvinces(selectedCountry);
        }

        void ValidateCardPostalCode()
        {
            // An empty postal code is left to the required-field check.
            if (!string.IsNullOrEmpty(ZipCodeViewModel.Value))
            {
                // Accepts 5 digits, 9 digits, or letter-digit-letter, a space, digit-letter-digit:
                // "12345", "123456789" and "K1A 0B1" pass; "12345-6789" and "K1A0B1" fail.
                string pattern = @"^(\d{5}|\d{9}|[a-zA-Z]\d[a-zA-Z] \d[a-zA-Z]\d)$";
                Regex rgx = new Regex(pattern);
                if (!rgx.IsMatch(ZipCodeViewModel.Value))
                {
                    ZipCodeViewModel.Error = Strings.NotValidZipCode;
                }
                else
                {
                    ZipCodeViewModel.Error = string.Empty;
                }
            }
        }

        DateTime ParseBirthDate()
        {
            // An empty field returns DateTime.MinValue; a failed parse also yields MinValue
            // through the out parameter and sets the birth date error, while a successful parse
            // leaves the error as the earlier check left it.
            var dateTime = DateTime.MinValue;
            if (!string.IsNullOrEmpty(BirthDateViewModel.Value))
            {
                if (!DateTime.TryParseExact(BirthDateViewModel.Value,
                                        BirthDateFormat,
                                        System.Globalization.CultureInfo.InvariantCulture,
                                        System.Globalization.DateTimeStyles.None, out dateTime))
                {
                    BirthDateViewModel.Error = Strings.NotValidBirthdayDate;
                }
            }
            return dateTime;
        }

        void RemoveDigitalMembershipPageFromStack()
        {
            var navigation = Page.Navigation;
            // Only runs with more than two pages, so the root page is never removed: with three
            // pages the one at index 1 goes; with two, nothing happens.
            if (navigation.NavigationStack.Count > 2)
            {
                navigation.RemovePage(navigation.NavigationStack[navigation.NavigationStack.Count - 2]);
            }
        }
    }
}
