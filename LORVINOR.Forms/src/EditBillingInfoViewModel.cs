using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading.Svg.Forms;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;
using Xamarin.Essentials;

namespace LORVINOR.Forms
{
    /// <summary>
    /// View model class for the <see cref="EditBillingInfoView"/>.
    /// </summary>
    public class EditBillingInfoViewModel : ViewModelBase
    {
        #region Attributes

        private bool _isVisibleBankLayout;
        private Xamarin.Forms.Color _bankLayoutColor;
        private Xamarin.Forms.Color _creditCardLayoutColor;
        private Xamarin.Forms.ImageSource _bankLayoutIcon;
        private Xamarin.Forms.ImageSource _creditCardLayoutIcon;
        private string _firstNameCard;
        private string _lastNameCard;
        private string _numberCard;
        private string _month;
        private string _year;
        private string _cardPostalCode;
        private string _firstNameBank;
        private string _lastNameBank;
        private string _accountType;
        private string _routingNumber;
        private string _accountNumber;
        private string _verifyAccountNumber;
        private string _firstNameCardError;
        private string _lastNameCardError;
        private string _numberCardError;
        private string _monthError;
        private string _yearError;
        private string _cardPostalCodeError;
        private string _firstNameBankError;
        private string _lastNameBankError;
        private string _accountTypeError;
        private string _routingNumberError;
        private string _accountNumberError;
        private string _verifyAccountNumberError;
        private bool _isLoading;
        private bool _isVisibleCardPayment;
        private bool _isVisibleBankPayment;
        private Xamarin.Forms.ImageSource _cardIcon;
        private Xamarin.Forms.Color _activeRadioColor;
        private Xamarin.Forms.Color _inactiveRadioColor;
        private Xamarin.Forms.ImageSource _activeRadioIcon;
        private Xamarin.Forms.ImageSource _inactiveRadioIcon;
        private PaymentMethod _currentPaymentMethod;
        private CreditCardType _creditCardType;
        private Action<bool> _saveDataHendle;

        #endregion

        #region Propeties

        /// <summary>
        /// Gets the payment method value.
        /// </summary>
        /// <value> The paymentMethod value. </value>
        public string PaymentMethodText => Strings.PaymentMethodText;

        /// <summary>
        /// Gets the credit card text value.
        /// </summary>
        /// <value> The credit card text value. </value>
        public string CreditCardText => Strings.CreditCardText;

        /// <summary>
        /// Gets the bank text value.
        /// </summary>
        /// <value> The bank text value. </value>
        public string BankText => Strings.BankText;

        /// <summary>
        /// Gets the first name text value.
        /// </summary>
        /// <value> The first name text value. </value>
        public string FirstNameText => Strings.FirstNameText;

        /// <summary>
        /// Gets the last name text value.
        /// </summary>
        /// <value> The last name text value. </value>
        public string LastNameText => Strings.LastNameText;

        /// <summary>
        /// Gets the number text value.
        /// </summary>
        /// <value> The number text value. </value>
        public string NumberText => Strings.NumberText;

        /// <summary>
        /// Gets the expires text value.
        /// </summary>
        /// <value> The expires text value. </value>
        public string ExpiresText => Strings.ExpiresText;

        /// <summary>
        /// Gets the month text value.
        /// </summary>
        /// <value> The month text value. </value>
        public string MonthText => Strings.MonthText;

        /// <summary>
        /// Gets the year text value.
        /// </summary>
        /// <value> The year text value. </value>
        public string YearText => Strings.YearText;

        /// <summary>
        /// Gets the card postal code text value.
        /// </summary>
        /// <value> The card postal code text value. </value>
        public string CardPostalCodeText => Strings.CardPostalCodeText;

        /// <summary>
        /// Gets the account type text value.
        /// </summary>
        /// <value> The account type text value. </value>
        public string AccountTypeText => Strings.AccountTypeText;

        /// <summary>
        /// Gets the routing number text value.
        /// </summary>
        /// <value> The routing number text value. </value>
        public string RoutingNumberText => Strings.RoutingNumberText;

        /// <summary>
        /// Gets the account number text value.
        /// </summary>
        /// <value> The account number text value. </value>
        public string AccountNumberText => Strings.AccountNumberText;

        /// <summary>
        /// Gets the verify account number text value.
        /// </summary>
        /// <value> The verify account number text value. </value>
        public string VerifyAccountNumberText => Strings.VerifyAccountNumberText;

        /// <summary>
        /// Gets the save text value.
        /// </summary>
        /// <value> The save text value. </value>
        public string SaveText => Strings.SaveText;

        /// <summary>
        /// Gets the account type source.
        /// </summary>
        /// <value>
        /// The account type source.
        /// </value>
        public List<string> AccountTypeSource => new List<string> { Strings.CheckingText, Strings.SavingText };

        /// <summary>
        /// Gets the month source.
        /// </summary>
        /// <value>
        /// The month source.
        /// </value>
        public List<string> MonthSource => Enumerable.Range(1, 12).Select(x => x.ToString("00")).ToList();

        /// <summary>
        /// Gets the year source.
        /// </summary>
        /// <value>
        /// The year source.
        /// </value>
        public List<string> YearSource => Enumerable.Range(DateTime.Now.Year, 50).Select(x => x.ToString()).ToList();

        /// <summary>
        /// Gets or sets a value indicating whether the VisibleBankLayout is visible.
        /// </summary>
        /// <value>
        /// If is true the VisibleBankLayout will be shown, otherwise the VisibleBankLayout will be hidden.
        /// </value>
        public bool IsVisibleBankLayout
        {
            get => _isVisibleBankLayout;
            set
            {
                if (_isVisibleBankLayout == value)
                {
                    return;
                }

                SetProperty(ref _isVisibleBankLayout, value);
            }
        }

        /// <summary>
        /// Gets or sets the bank layout color.
        /// </summary>
        /// <value>
        /// The bank layout color.
        /// </value>
        public Xamarin.Forms.Color BankLayoutColor
        {
            get => _bankLayoutColor;
            set
            {
                if (_bankLayoutColor == value)
                {
                    return;
                }

                SetProperty(ref _bankLayoutColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the credit card layout color.
        /// </summary>
        /// <value>
        /// The credit card layout color.
        /// </value>
        public Xamarin.Forms.Color CreditCardLayoutColor
        {
            get => _creditCardLayoutColor;
            set
            {
                if (_creditCardLayoutColor == value)
                {
                    return;
                }

                SetProperty(ref _creditCardLayoutColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the bank layout icon.
        /// </summary>
        /// <value>
        /// The bank layout icon.
        /// </value>
        public Xamarin.Forms.ImageSource BankLayoutIcon
        {
            get => _bankLayoutIcon;
            set
            {
                if (Equals(_bankLayoutIcon, value))
                {
                    return;
                }

                SetProperty(ref _bankLayoutIcon, value);
            }
        }

        /// <summary>
        /// Gets or sets the ceditCard layout icon.
        /// </summary>
        /// <value>
        /// The ceditCard layout icon.
        /// </value>
        public Xamarin.Forms.ImageSource CeditCardLayoutIcon
        {
            get => _creditCardLayoutIcon;
            set
            {
                if (Equals(_creditCardLayoutIcon, value))
                {
                    return;
                }

                SetProperty(ref _creditCardLayoutIcon, value);
            }
        }

        /// <summary>
        /// Gets or sets the first name card value.
        /// </summary>
        /// <value> The first name card value. </value>
        public string FirstNameCard
        {
            get => _firstNameCard;

            set
            {
                // An unchanged value returns early, so the error is not cleared and no change
                // notification is raised.
                if (string.Equals(_firstNameCard, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _firstNameCard, value);
                // Editing a field clears its stale error. The error reappears only when the
                // field's validate command or a save runs.
                FirstNameCardError = string.Empty;
                OnPropertyChanged(nameof(ValidateFirstNameCardCommand));
            }
        }

        /// <summary>
        /// Gets or sets the last name card value.
        /// </summary>
        /// <value> The last name card value. </value>
        public string LastNameCard
        {
            get => _lastNameCard;

            set
            {
                if (string.Equals(_lastNameCard, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _lastNameCard, value);
                LastNameCardError = string.Empty;
                OnPropertyChanged(nameof(ValidateLastNameCardCommand));
            }
        }

        /// <summary>
        /// Gets or sets the number card value.
        /// </summary>
        /// <value> The number card value. </value>
        public string NumberCard
        {
            get => _numberCard;

            set
            {
                if (string.Equals(_numberCard, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _numberCard, value);
                NumberCardError = string.Empty;
                OnPropertyChanged(nameof(ValidateNumberCardCommand));
            }
        }

        /// <summary>
        /// Gets or sets the month value.
        /// </summary>
        /// <value> The expires month value. </value>
        public string Month
        {
            get => _month;

            set
            {
                if (string.Equals(_month, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _month, value);
                MonthError = string.Empty;
                OnPropertyChanged(nameof(ValidateMonthCommand));
            }
        }

        /// <summary>
        /// Gets or sets the year value.
        /// </summary>
        /// <value> The expires year value. </value>
        public string Year
        {
            get => _year;

            set
            {
                if (string.Equals(_year, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _year, value);
                YearError = string.Empty;
                OnPropertyChanged(nameof(ValidateYearCommand));
            }
        }

        /// <summary>
        /// Gets or sets the card postal code value.
        /// </summary>
        /// <value> The card postal code value. </value>
        public string CardPostalCode
        {
            get => _cardPostalCode;

            set
            {
                if (string.Equals(_cardPostalCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _cardPostalCode, value);
                CardPostalCodeError = string.Empty;
                OnPropertyChanged(nameof(ValidateCardPostalCodeCommand));
            }
        }

        /// <summary>
        /// Gets or sets the first name bank value.
        /// </summary>
        /// <value> The first name bank value. </value>
        public string FirstNameBank
        {
            get => _firstNameBank;

            set
            {
                if (string.Equals(_firstNameBank, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _firstNameBank, value);
                FirstNameBankError = string.Empty;
                OnPropertyChanged(nameof(ValidateFirstNameBankCommand));
            }
        }

        /// <summary>
        /// Gets or sets the last name bank value.
        /// </summary>
        /// <value> The last name bank value. </value>
        public string LastNameBank
        {
            get => _lastNameBank;

            set
            {
                if (string.Equals(_lastNameBank, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _lastNameBank, value);
                LastNameBankError = string.Empty;
                OnPropertyChanged(nameof(ValidateLastNameBankCommand));
            }
        }

        /// <summary>
        /// Gets or sets the account type value.
        /// </summary>
        /// <value> The account type value. </value>
        public string AccountType
        {
            get => _accountType;

            set
            {
                if (string.Equals(_accountType, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _accountType, value);
                AccountTypeError = string.Empty;
                OnPropertyChanged(nameof(ValidateAccountTypeCommand));
            }
        }

        /// <summary>
        /// Gets or sets the routing number value.
        /// </summary>
        /// <value> The routing number value. </value>
        public string RoutingNumber
        {
            get => _routingNumber;

            set
            {
                if (string.Equals(_routingNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _routingNumber, value);
                RoutingNumberError = string.Empty;
                OnPropertyChanged(nameof(ValidateRoutingNumberCommand));
            }
        }

        /// <summary>
        /// Gets or sets the account number value.
        /// </summary>
        /// <value> The account number value. </value>
        public string AccountNumber
        {
            get => _accountNumber;

            set
            {
                if (string.Equals(_accountNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _accountNumber, value);
                AccountNumberError = string.Empty;
                OnPropertyChanged(nameof(ValidateAccountNumberCommand));
                // The verify command is refreshed as well, because the verification result depends
                // on AccountNumber.
                OnPropertyChanged(nameof(ValidateVerifyAccountNumberCommand));
            }
        }

        /// <summary>
        /// Gets or sets the verify account number value.
        /// </summary>
        /// <value> The verify account number value. </value>
        public string VerifyAccountNumber
        {
            get => _verifyAccountNumber;

            set
            {
                if (string.Equals(_verifyAccountNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _verifyAccountNumber, value);
                VerifyAccountNumberError = string.Empty;
                OnPropertyChanged(nameof(ValidateVerifyAccountNumberCommand));
            }
        }

        /// <summary>
        /// Gets or sets the first name card error value.
        /// </summary>
        /// <value> The first name card error value. </value>
        public string FirstNameCardError
        {
            get => _firstNameCardError;

            set
            {
                if (string.Equals(_firstNameCardError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _firstNameCardError, value);
            }
        }

        /// <summary>
        /// Gets or sets the last name card error value.
        /// </summary>
        /// <value> The last name card error value. </value>
        public string LastNameCardError
        {
            get => _lastNameCardError;

            set
            {
                if (string.Equals(_lastNameCardError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _lastNameCardError, value);
            }
        }

        /// <summary>
        /// Gets or sets the number card error value.
        /// </summary>
        /// <value> The number card error value. </value>
        public string NumberCardError
        {
            get => _numberCardError;

            set
            {
                if (string.Equals(_numberCardError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _numberCardError, value);
            }
        }

        /// <summary>
        /// Gets or sets the month error value.
        /// </summary>
        /// <value> The expires month error value. </value>
        public string MonthError
        {
            get => _monthError;

            set
            {
                if (string.Equals(_monthError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _monthError, value);
            }
        }

        /// <summary>
        /// Gets or sets the year error value.
        /// </summary>
        /// <value> The expires year error value. </value>
        public string YearError
        {
            get => _yearError;

            set
            {
                if (string.Equals(_yearError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _yearError, value);
            }
        }

        /// <summary>
        /// Gets or sets the card postal code error value.
        /// </summary>
        /// <value> The card postal code error value. </value>
        public string CardPostalCodeError
        {
            get => _cardPostalCodeError;

            set
            {
                if (string.Equals(_cardPostalCodeError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _cardPostalCodeError, value);
            }
        }

        /// <summary>
        /// Gets or sets the first name bank error value.
        /// </summary>
        /// <value> The first name bank error value. </value>
        public string FirstNameBankError
        {
            get => _firstNameBankError;

            set
            {
                if (string.Equals(_firstNameBankError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _firstNameBankError, value);
            }
        }

        /// <summary>
        /// Gets or sets the last name bank error value.
        /// </summary>
        /// <value> The last name bank error value. </value>
        public string LastNameBankError
        {
            get => _lastNameBankError;

            set
            {
                if (string.Equals(_lastNameBankError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _lastNameBankError, value);
            }
        }

        /// <summary>
        /// Gets or sets the account type error value.
        /// </summary>
        /// <value> The account type error value. </value>
        public string AccountTypeError
        {
            get => _accountTypeError;

            set
            {
                if (string.Equals(_accountTypeError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _accountTypeError, value);
            }
        }

        /// <summary>
        /// Gets or sets the routing number error value.
        /// </summary>
        /// <value> The routing number error value. </value>
        public string RoutingNumberError
        {
            get => _routingNumberError;

            set
            {
                if (string.Equals(_routingNumberError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _routingNumberError, value);
            }
        }

        /// <summary>
        /// Gets or sets the account number error value.
        /// </summary>
        /// <value> The account number error value. </value>
        public string AccountNumberError
        {
            get => _accountNumberError;

            set
            {
                if (string.Equals(_accountNumberError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _accountNumberError, value);
            }
        }

        /// <summary>
        /// Gets or sets the card icon.
        /// </summary>
        /// <value>
        /// The card icon.
        /// </value>
        public Xamarin.Forms.ImageSource CardIcon
        {
            get => _cardIcon;
            set
            {
                if (Equals(_cardIcon, value))
                {
                    return;
                }

                SetProperty(ref _cardIcon, value);
            }
        }

        /// <summary>
        /// Gets or sets the verify account number error value.
        /// </summary>
        /// <value> The verify account number error value. </value>
        public string VerifyAccountNumberError
        {
            get => _verifyAccountNumberError;

            set
            {
                if (string.Equals(_verifyAccountNumberError, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _verifyAccountNumberError, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Loading is visible.
        /// </summary>
        /// <value>
        /// If is true the Loading will be shown, otherwise the Loading will be hidden.
        /// </value>
        public bool IsLoading
        {
            get => _isLoading;

            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                SetProperty(ref _isLoading, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the VisibleBankPayment is visible.
        /// </summary>
        /// <value>
        /// If is true the VisibleBankPayment will be shown, otherwise the VisibleBankPayment will be hidden.
        /// </value>
        public bool IsVisibleBankPayment
        {
            get => _isVisibleBankPayment;

            set
            {
                if (_isVisibleBankPayment == value)
                {
                    return;
                }

                SetProperty(ref _isVisibleBankPayment, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the VisibleCardPayment is visible.
        /// </summary>
        /// <value>
        /// If is true the VisibleCardPayment will be shown, otherwise the VisibleCardPayment will be hidden.
        /// </value>
        public bool IsVisibleCardPayment
        {
            get => _isVisibleCardPayment;

            set
            {
                if (_isVisibleCardPayment == value)
                {
                    return;
                }

                SetProperty(ref _isVisibleCardPayment, value);
            }
        }

        /// <summary>
        /// Gets the save billing command.
        /// </summary>
        /// <value> The save billing command. </value>
        public ICommand SaveBillingCommand => LazyCommandInitializer(() => new ExtendedCommand(SaveBillingHandle, this, "EditBillingInfoViewModel.SaveBilling"), nameof(SaveBillingCommand));

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value> The back command. </value>
        public ICommand BackCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => await PopPageAsync(true), this, "EditBillingInfoViewModel.BackCommand"), nameof(BackCommand));

        /// <summary>
        /// Gets the set payment bank command.
        /// </summary>
        /// <value> The set payment bank command. </value>
        public ICommand SetPaymentBankCommand => LazyCommandInitializer(() => new ExtendedCommand(SetPaymentBank, this, "EditBillingInfoViewModel.SetPaymentBank", true, true, false), nameof(SetPaymentBankCommand));

        /// <summary>
        /// Gets the set payment credit card command.
        /// </summary>
        /// <value> The set payment credit card command. </value>
        public ICommand SetPaymentCreditCardCommand => LazyCommandInitializer(() => new ExtendedCommand(SetPaymentCreditCard, this, "EditBillingInfoViewModel.SetPaymentCreditCard", true, true, false), nameof(SetPaymentCreditCardCommand));

        /// <summary>
        /// Gets the validate first name card command.
        /// </summary>
        /// <value> The validate first name card command. </value>
        public ICommand ValidateFirstNameCardCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateFirstNameCard, this, "EditBillingInfoViewModel.ValidateFirstNameCard", true, true, false), nameof(ValidateFirstNameCardCommand));

        /// <summary>
        /// Gets the validate last name card command.
        /// </summary>
        /// <value> The validate last name card command. </value>
        public ICommand ValidateLastNameCardCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateLastNameCard, this, "EditBillingInfoViewModel.ValidateLastNameCard", true, true, false), nameof(ValidateLastNameCardCommand));

        /// <summary>
        /// Gets the validate number card command.
        /// </summary>
        /// <value> The validate number card command. </value>
        public ICommand ValidateNumberCardCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateNumberCard, this, "EditBillingInfoViewModel.ValidateNumberCard", true, true, false), nameof(ValidateNumberCardCommand));

        /// <summary>
        /// Gets the validate month command.
        /// </summary>
        /// <value> The validate Month command. </value>
        public ICommand ValidateMonthCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateMonth, this, "EditBillingInfoViewModel.ValidateMonth", true, true, false), nameof(ValidateMonthCommand));

        /// <summary>
        /// Gets the validate year command.
        /// </summary>
        /// <value> The validate Year command. </value>
        public ICommand ValidateYearCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateYear, this, "EditBillingInfoViewModel.ValidateYear", true, true, false), nameof(ValidateYearCommand));

        /// <summary>
        /// Gets the validate card postal code command.
        /// </summary>
        /// <value> The validate card postal code command. </value>
        public ICommand ValidateCardPostalCodeCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateCardPostalCode, this, "EditBillingInfoViewModel.ValidateCardPostalCode", true, true, false), nameof(ValidateCardPostalCodeCommand));

        /// <summary>
        /// Gets the validate first name bank command.
        /// </summary>
        /// <value> The validate first name bank command. </value>
        public ICommand ValidateFirstNameBankCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateFirstNameBank, this, "EditBillingInfoViewModel.ValidateFirstNameBank", true, true, false), nameof(ValidateFirstNameBankCommand));

        /// <summary>
        /// Gets the validate last name bank command.
        /// </summary>
        /// <value> The validate last name bank command. </value>
        public ICommand ValidateLastNameBankCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateLastNameBank, this, "EditBillingInfoViewModel.ValidateLastNameBank", true, true, false), nameof(ValidateLastNameBankCommand));

        /// <summary>
        /// Gets the validate account type command.
        /// </summary>
        /// <value> The validate account type command. </value>
        public ICommand ValidateAccountTypeCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateAccountType, this, "EditBillingInfoViewModel.ValidateAccountType", true, true, false), nameof(ValidateAccountTypeCommand));

        /// <summary>
        /// Gets the validate routing number command.
        /// </summary>
        /// <value> The validate routing number command. </value>
        public ICommand ValidateRoutingNumberCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateRoutingNumber, this, "EditBillingInfoViewModel.ValidateRoutingNumber", true, true, false), nameof(ValidateRoutingNumberCommand));

        /// <summary>
        /// Gets the validate account number command.
        /// </summary>
        /// <value> The validate account number command. </value>
        public ICommand ValidateAccountNumberCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateAccountNumber, this, "EditBillingInfoViewModel.ValidateAccountNumber", true, true, false), nameof(ValidateAccountNumberCommand));

        /// <summary>
        /// Gets the validate verify account number command.
        /// </summary>
        /// <value> The validate verify account number command. </value>
        public ICommand ValidateVerifyAccountNumberCommand => LazyCommandInitializer(() => new ExtendedCommand(ValidateVerifyAccountNumber, this, "EditBillingInfoViewModel.ValidateVerifyAccountNumber", true, true, false), nameof(ValidateVerifyAccountNumberCommand));

        /// <summary>
        /// Gets the appearing command.
        /// </summary>
        /// <value> The appearing command. </value>
        public Xamarin.Forms.Command AppearingCommand => new Xamarin.Forms.Command(async () => await OnAppear());

        /// <summary>
        /// Gets a value indicating whether the network is connected.
        /// </summary>
        /// <value> If is true, the network is connected. </value>
        public bool CheckConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="EditBillingInfoViewModel"/> class.
        /// </summary>
        /// <param name="pageBase">The <see cref="ContentPageBase"/>.</param>
        /// <param name="saveDataHendle">The delegate of save data.</param>
        public EditBillingInfoViewModel(ContentPageBase pageBase, Action<bool> saveDataHendle)
            : base(pageBase)
        {
            // The radio colors and icons must be loaded before SetPayment below, because
            // SetPayment copies them into the bound properties.
            _activeRadioColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_PFPinkDark);
            _inactiveRadioColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_TextDark_Primary);
            _activeRadioIcon = SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.radio_on.svg");
            _inactiveRadioIcon = SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.radio_off.svg");
            // The card type stays Unknown until a card number has been validated.
            _creditCardType = CreditCardType.Unknown;
            // Credit card is selected by default until OnAppear applies the server's supported
            // methods.
            SetPayment(PaymentMethod.CreditCard);
            Title = Strings.EditBillingInfoPageTitle;
            _saveDataHendle = saveDataHendle;
            // The loader shows from construction until OnAppear finishes loading the methods.
            IsLoading = true;
        }

        /// <summary>
        /// Loads the payment methods the server supports and shows only those options. A method's
        /// visibility flag is only ever set to true here, never cleared.
        /// </summary>
        private async Task OnAppear()
        {
            if (CheckConnection)
            {
                IsLoading = true;
                // A failed request leaves Result null, which is handled by the else branch below.
                var resulPaymentMethods = await ProcessRequest(galdalin => galdalin.GetPaymentMethodsAsync());
                if (resulPaymentMethods.Result != null)
                {
                    // Each method is matched by comparing the server's AbcCode with the code from
                    // PaymentMethod.Value().
                    if (resulPaymentMethods.Result.SupportedPaymentMethods.Any(x => x.AbcCode == PaymentMethod.CreditCard.Value()))
                    {
                        IsVisibleCardPayment = true;
                    }

                    if (resulPaymentMethods.Result.SupportedPaymentMethods.Any(x => x.AbcCode == PaymentMethod.Bank.Value()))
                    {
                        IsVisibleBankPayment = true;
                    }

                    // Card is preselected when supported. Otherwise bank is selected, which also
                    // happens when neither method is listed.
                    SetPayment(IsVisibleCardPayment ? PaymentMethod.CreditCard : PaymentMethod.Bank);
                }
                else
                {
                    // The OK button on this popup runs BackCommand, so the member leaves the page
                    // when the methods cannot be loaded.
                    ShowInternetConnectionError(BackCommand);
                }

                IsLoading = false;
            }
            else
            {
                // Without internet no request is made, and the popup's OK also leaves the page.
                ShowInternetConnectionError(BackCommand);
            }
        }

        /// <summary>
        /// Saves the member's billing data. It validates only the fields of the selected payment
        /// method, then checks the connection, fetches and verifies the server's public key,
        /// encrypts the data and sends it. It is async void, so callers cannot await it or observe
        /// its exceptions. Nothing is sent while any field shows an error.
        /// </summary>
        private async void SaveBillingHandle()
        {
            // The payment method type is sent as the enum member's name.
            var billingInfo = new PrimaryBillingInformation
            {
                PaymentMethodType = _currentPaymentMethod.ToString(),
            };
            bool isEmptyData;
            // Any method other than credit card takes the bank branch.
            if (_currentPaymentMethod == PaymentMethod.CreditCard)
            {
                ValidateFirstNameCard();
                ValidateLastNameCard();
                ValidateNumberCard();
                ValidateMonth();
                ValidateYear();
                ValidateCardPostalCode();
                // Despite its name, isEmptyData is true when any field of the chosen method has an
                // error. Each validator always writes either a message or string.Empty, so
                // comparing against string.Empty is reliable after these calls.
                isEmptyData = FirstNameCardError != string.Empty ||
                              LastNameCardError != string.Empty ||
                              NumberCardError != string.Empty ||
                              MonthError != string.Empty ||
                              YearError != string.Empty ||
                              CardPostalCodeError != string.Empty;

                // The expiry check runs only when both Month and Year parse as integers. It
                // overrides the message set by ValidateMonth, so a past month in the current year
                // reports an invalid date on the month field. For example, with today in June of
                // year Y, Month "05" and Year "Y" fail, while "06" passes.
                if (int.TryParse(Month, out int month) && int.TryParse(Year, out int year))
                {
                    // The comparison uses the device's local date. Years before the current one
                    // cannot be chosen from YearSource, so only the current year needs the month
                    // test.
                    if (year == DateTime.Now.Year && month < DateTime.Now.Month)
                    {
                        isEmptyData = true;
                        MonthError = Strings.ErrorValidDate;
                    }
                }

                // CreditCardType comes from the ValidateNumberCard call just above, so it always
                // matches the NumberCard value being sent.
                billingInfo.CreditCard = new AbcPrimaryBillingCreditCard
                {
                    CreditCardAccountNumber = NumberCard,
                    CreditCardExpMonth = Month,
                    CreditCardExpYear = Year,
                    CreditCardFirstName = FirstNameCard,
                    CreditCardLastName = LastNameCard,
                    CreditCardPostalCode = CardPostalCode,
                    CreditCardType = _creditCardType.ToString(),
                };
            }
            else
            {
                ValidateFirstNameBank();
                ValidateLastNameBank();
                ValidateAccountType();
                ValidateRoutingNumber();
                ValidateAccountNumber();
                ValidateVerifyAccountNumber();
                isEmptyData = FirstNameBankError != string.Empty ||
                              LastNameBankError != string.Empty ||
                              AccountTypeError != string.Empty ||
                              RoutingNumberError != string.Empty ||
                              AccountNumberError != string.Empty ||
                              VerifyAccountNumberError != string.Empty;

                billingInfo.BankAccount = new AbcPrimaryBillingBankAccount
                {
                    DraftAccountFirstName = FirstNameBank,
                    DraftAccountLastName = LastNameBank,
                    DraftAccountNumber = AccountNumber,
                    DraftAccountRoutingNumber = RoutingNumber,
                    DraftAccountType = AccountType,
                };
            }

            if (!isEmptyData)
            {
                // Connectivity is checked only after the fields validate, so field errors show
                // even when offline. This return happens before IsLoading is set, so no loader is
                // left running.
                if (!CheckConnection)
                {
                    // Passing no command means the popup's OK button only dismisses it, and the
                    // member stays on the form with the entered data.
                    ShowInternetConnectionError(close: null);
                    return;
                }

                IsLoading = true;
                // The key and its signature are requested fresh on every save.
                var resultCryptoSettings = (await ProcessRequest(galdalin => galdalin.GetPublicCryptoSettingsAsync())).Result;
                // The embedded billing key is used only to check the signature of the key the
                // server sends.
                var encryptionService = new EncryptionService(LORVINOR.Core.Environment.BillingInfoKey);
                // The key is used only if its signature verifies against the app's billing key.
                // When the crypto request failed, Result is null and both arguments reach
                // VerifyPublicKey as null, which leads to the generic save error instead of an
                // exception here.
                if (encryptionService.VerifyPublicKey(resultCryptoSettings?.Key, resultCryptoSettings?.Signature))
                {
                    // The whole PrimaryBillingInformation is serialized to JSON before encryption.
                    // Only the branch for the current method fills its part, so exactly one of
                    // CreditCard or BankAccount is set.
                    var encryptedData = encryptionService.EncryptBillingData(JsonConvert.SerializeObject(billingInfo), resultCryptoSettings.Key);
                    // The encrypted payload is the only billing data in the request.
                    var success = (await ProcessRequest(galdalin => galdalin.UpdateBillingInfoAsync(new UpdateBillingInfoRequest { EncryptedData = encryptedData }))).Result;
                    if (success)
                    {
                        // The caller's callback runs before the page is popped, and only after the
                        // server reports success. A null callback is skipped.
                        _saveDataHendle?.Invoke(success);
                        await PopPageAsync(true);
                    }
                    else
                    {
                        // Both a rejected update and a key that fails verification end in the same
                        // generic save error.
                        ShowBillingSaveError();
                    }
                }
                else
                {
                    ShowBillingSaveError();
                }

                // The loader is cleared on every path that reached the request, including after a
                // successful pop.
                IsLoading = false;
            }
        }

        private void ValidateFirstNameCard()
        {
            // A null value, an empty string and whitespace only all count as missing.
            FirstNameCardError = string.IsNullOrWhiteSpace(FirstNameCard) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateLastNameCard()
        {
            LastNameCardError = string.IsNullOrWhiteSpace(LastNameCard) ? Strings.ErrorRequiredField : string.Empty;
        }

        /// <summary>
        /// Validates the card number by detecting its type. An Unknown type counts as an invalid
        /// number.
        /// </summary>
        private void ValidateNumberCard()
        {
            if (string.IsNullOrWhiteSpace(NumberCard))
            {
                NumberCardError = Strings.ErrorRequiredField;
                // The type is reset so that an empty number never sends a previously detected
                // type.
                _creditCardType = CreditCardType.Unknown;
                return;
            }

            _creditCardType = CreditCardService.GetCardType(NumberCard);
            NumberCardError = _creditCardType == CreditCardType.Unknown ? Strings.ErrorValidCreditCardNumber : string.Empty;
            // The icon updates for every detected type, including Unknown. An empty number returns
            // earlier, so the icon keeps its previous image in that case.
            CardIcon = SvgImageSource.FromResource(_creditCardType.ImageName());
        }

        private void ValidateMonth()
        {
            // Only presence is checked here. The value comes from MonthSource as "01" to "12", and
            // the date test happens in SaveBillingHandle.
            MonthError = string.IsNullOrWhiteSpace(Month) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateYear()
        {
            // Only presence is checked here. YearSource offers the current year and the next 49.
            YearError = string.IsNullOrWhiteSpace(Year) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateCardPostalCode()
        {
            if (string.IsNullOrWhiteSpace(CardPostalCode))
            {
                CardPostalCodeError = Strings.ErrorRequiredField;
                return;
            }

            // Accepts exactly three forms: five digits ("12345"), nine digits with no hyphen
            // ("123456789"), or letter-digit-letter, one space, digit-letter-digit ("A1B 2C3").
            // "12345-6789" and "A1B2C3" both fail, and surrounding spaces are not trimmed.
            if (!Regex.IsMatch(CardPostalCode, "^(\\d{5}|\\d{9}|[a-zA-Z]\\d[a-zA-Z] \\d[a-zA-Z]\\d)$"))
            {
                CardPostalCodeError = Strings.ErrorValidPostalCode;
                return;
            }

            CardPostalCodeError = string.Empty;
        }

        private void ValidateFirstNameBank()
        {
            FirstNameBankError = string.IsNullOrWhiteSpace(FirstNameBank) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateLastNameBank()
        {
            LastNameBankError = string.IsNullOrWhiteSpace(LastNameBank) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateAccountType()
        {
            // Only presence is checked. The chosen text from AccountTypeSource is sent as
            // DraftAccountType.
            AccountTypeError = string.IsNullOrWhiteSpace(AccountType) ? Strings.ErrorRequiredField : string.Empty;
        }

        private void ValidateRoutingNumber()
        {
            if (string.IsNullOrWhiteSpace(RoutingNumber))
            {
                RoutingNumberError = Strings.ErrorRequiredField;
                return;
            }

            // Only the length is checked, in characters. "123456789" passes and "12345678" fails.
            if (RoutingNumber.Length != 9)
            {
                RoutingNumberError = Strings.ErrorValidRoutingNumber;
                return;
            }

            RoutingNumberError = string.Empty;
        }

        private void ValidateAccountNumber()
        {
            if (string.IsNullOrWhiteSpace(AccountNumber))
            {
                AccountNumberError = Strings.ErrorRequiredField;
                return;
            }

            // The allowed length is 8 to 12 characters inclusive. "12345678" and "123456789012"
            // pass, while "1234567" and "1234567890123" fail.
            if (AccountNumber.Length < 8 || AccountNumber.Length > 12)
            {
                AccountNumberError = Strings.ErrorValidAccountNumber;
                return;
            }

            AccountNumberError = string.Empty;
        }

        /// <summary>
        /// This is an ordinal string comparison. With both fields empty this check passes, and the
        /// empty account number is reported by ValidateAccountNumber instead.
        /// </summary>
        private void ValidateVerifyAccountNumber()
        {
            if (VerifyAccountNumber != AccountNumber)
            {
                VerifyAccountNumberError = Strings.ErrorMatchAccountNumber;
                return;
            }

            VerifyAccountNumberError = string.Empty;
        }

        private void SetPaymentBank()
        {
            SetPayment(PaymentMethod.Bank);
        }

        private void SetPaymentCreditCard()
        {
            SetPayment(PaymentMethod.CreditCard);
        }

        /// <summary>
        /// Selects a payment method. SaveBillingHandle reads _currentPaymentMethod to decide which
        /// fields to validate and send.
        /// </summary>
        private void SetPayment(PaymentMethod paymentMethod)
        {
            _currentPaymentMethod = paymentMethod;
            // The bank form shows only for bank, and the two radio colors and icons are always set
            // to opposite states.
            IsVisibleBankLayout = paymentMethod == PaymentMethod.Bank;
            BankLayoutColor = paymentMethod == PaymentMethod.Bank ? _activeRadioColor : _inactiveRadioColor;
            CreditCardLayoutColor = paymentMethod == PaymentMethod.Bank ? _inactiveRadioColor : _activeRadioColor;
            BankLayoutIcon = paymentMethod == PaymentMethod.Bank ? _activeRadioIcon : _inactiveRadioIcon;
            CeditCardLayoutIcon = paymentMethod == PaymentMethod.Bank ? _inactiveRadioIcon : _activeRadioIcon;
        }

        private void ShowInternetConnectionError(ICommand close)
        {
            var optionPopup = new PopupOptionModel
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = close,
                IgnoreClickOutside = true,
            };
            var popup = new ExtendedConfirmationPopup(Strings.General_Error_NoInternet, optionPopup);
            // The popup is not awaited, so the caller continues while it is shown.
            popup.ShowAsync().DoNotAwait();
        }

        private void ShowBillingSaveError()
        {
            var optionPopup = new PopupOptionModel
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                IgnoreClickOutside = false,
            };
            var popup = new ExtendedConfirmationPopup(Strings.General_ErrorOccurredDescription, optionPopup);
            popup.ShowAsync().DoNotAwait();
        }

        #endregion
    }
}
