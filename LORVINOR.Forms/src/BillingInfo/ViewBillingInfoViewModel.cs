/*
 * View model for the billing information screen. Each time the page appears, it fetches billing
 * details through ProcessRequest and fills bindable display strings for the next payment and for
 * either a credit card section or a bank account section. The fetch passes a force-update flag
 * that only the edit page's callback sets, so a later appearance can ask for fresh data. IsLoading
 * is set around the fetch. A null result opens a popup whose button runs BackCommand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms.BillingInfo
{
    public class ViewBillingInfoViewModel : ViewModelBase
    {
        private string cardNumber;
        private string cardPostalCode;
        private string expires;
        private string cardType;
        /// <summary>
        /// Working parts used to build CardNumber and Expires; they have no bindable properties of
        /// their own.
        /// </summary>
        private string cardNumberLastFour;
        private string expiresMonth;
        private string expiresYear;
        private string bankName;
        private string routingNumber;
        private string accountNumber;
        private string paymentNextDue;
        private string paymentNextDate;
        private bool isShowSectionCreditCard;
        /// <summary>
        /// Written only by HandleSaveData and passed to GetBillingInfoAsync on every appearance; it
        /// keeps the last value the edit page reported.
        /// </summary>
        private bool _isNeedForceUpdate;
        /// <summary>
        /// True only when Xamarin.Essentials reports NetworkAccess.Internet, not for local or
        /// constrained access.
        /// </summary>
        public bool CheckConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Starts true so the screen shows loading before the first fetch finishes.
        /// </summary>
        private bool isLoading = true;

        public ViewBillingInfoViewModel(ContentPageBase pageBase) : base(pageBase)
        {
            Title = Strings.BillingInfoText;
        }

        public string PaymentNextDue
        {
            get => paymentNextDue;
            set
            {
                // The ordinal comparison is case-sensitive and treats two nulls as equal. An equal
                // value returns before SetProperty, and the other string properties follow the
                // same pattern.
                if (string.Equals(paymentNextDue, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref paymentNextDue, value);
            }
        }

        public string PaymentNextDate
        {
            get => paymentNextDate;
            set
            {
                if (string.Equals(paymentNextDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref paymentNextDate, value);
            }
        }

        public string CardNumber
        {
            get => cardNumber;
            set
            {
                if (string.Equals(cardNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref cardNumber, value);
            }
        }

        public string CardPostalCode
        {
            get => cardPostalCode;
            set
            {
                if (string.Equals(cardPostalCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref cardPostalCode, value);
            }
        }

        public string Expires
        {
            get => expires;
            set
            {
                if (string.Equals(expires, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref expires, value);
            }
        }

        public string CardType
        {
            get => cardType;
            set
            {
                if (string.Equals(cardType, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref cardType, value);
            }
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                if (isLoading == value)
                {
                    return;
                }

                SetProperty(ref isLoading, value);
            }
        }

        /// <summary>
        /// Chooses which payment section is visible; GetInfoPaymentAsync sets it.
        /// </summary>
        public bool IsShowSectionCreditCard
        {
            get => isShowSectionCreditCard;
            set
            {
                if (isShowSectionCreditCard == value)
                {
                    return;
                }

                SetProperty(ref isShowSectionCreditCard, value);
            }
        }

        public string BankName
        {
            get => bankName;
            set
            {
                if (string.Equals(bankName, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref bankName, value);
            }
        }

        public string RoutingNumber
        {
            get => routingNumber;
            set
            {
                if (string.Equals(routingNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref routingNumber, value);
            }
        }

        public string AccountNumber
        {
            get => accountNumber;
            set
            {
                if (string.Equals(accountNumber, value, StringComparison.Ordinal))
                {

                    return;
                }

                SetProperty(ref accountNumber, value);
            }
        }

        public ICommand EditCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowEditBilling, this));


        /// <summary>
        /// A new Command is built on every read of this property. Each execution runs OnAppear
        /// again and so starts a new fetch.
        /// </summary>
        public ICommand AppearingCommand =>
            new Command(async () =>
                    {
                        await OnAppear();
                    }
            );

        private void HandleSaveData(bool isNeedUpdate)
        {
            _isNeedForceUpdate = isNeedUpdate;
        }

        // navigate to edit page
        private async Task ShowEditBilling()
        {
            // The edit page receives a callback that records whether a refetch is needed; the
            // fetch itself happens on the next OnAppear, not here.
            await PushPageAsync(new EditBillingInfoPage(isNeedUpdate =>
            {
                HandleSaveData(isNeedUpdate);
            }));
        }

        // call api to get info billing
        private async Task OnAppear()
        {
            IsLoading = true;

            // A null Result is treated as failure and shown as the no-internet popup.
            var response = await ProcessRequest(galdalin => galdalin.GetBillingInfoAsync(_isNeedForceUpdate));

            if (response.Result != null)
            {
                GetInfoForPaymentSection(response.Result);
                GetInfoPaymentAsync(response.Result);
            }
            else
            {
                ShowBillingInternetConnectionError();
            }

            // Runs after both the success and the error path. The popup is not awaited, so loading
            // ends while it is still open.
            IsLoading = false;
        }
        /// <summary>
        /// Runs synchronously. Only the exact, case-sensitive method type "Credit Card" shows the
        /// card section; any other value, including a missing BillingInformation, shows the bank
        /// section.
        /// </summary>
        public void GetInfoPaymentAsync(BillingInfoDetails billingInfo)
        {
            var creditCardInfo = billingInfo.BillingInformation?.CreditCard;
            var bankInfo = billingInfo.BillingInformation?.BankAccount;
            if (billingInfo.BillingInformation?.PaymentMethodType == "Credit Card")
            {
                IsShowSectionCreditCard = true;
                // Without card details the section is still shown, and its fields keep the values
                // from the previous load.
                if (creditCardInfo != null)
                {
                    CardType = creditCardInfo.CreditCardType;
                    cardNumberLastFour = creditCardInfo.CreditCardAccountNumberLastFour;
                    // For example, last four "1234" gives "···· ···· ···· 1234"; null gives a
                    // single space.
                    CardNumber = cardNumberLastFour != null ? "···· ···· ···· " + cardNumberLastFour : " ";
                    expiresMonth = creditCardInfo.CreditCardExpMonth;
                    // Substring(2) keeps the characters from index 2 onward, so a four-digit year
                    // keeps its last two digits. A year shorter than two characters throws
                    // ArgumentOutOfRangeException.
                    expiresYear = creditCardInfo.CreditCardExpYear != null ? creditCardInfo.CreditCardExpYear.Substring(2) : " ";
                    Expires = expiresMonth + "/" + expiresYear;
                    CardPostalCode = creditCardInfo.CreditCardPostalCode;
                }
            }
            else
            {
                IsShowSectionCreditCard = false;
                if (bankInfo != null)
                {
                    BankName = bankInfo.DraftAccountBankName;
                    // Substring(5) drops the first five characters, so "123456789" shows as "·····
                    // 6789". A value shorter than five characters throws.
                    RoutingNumber = bankInfo.DraftAccountRoutingNumber != null ? "····· " + bankInfo.DraftAccountRoutingNumber.Substring(5) : " ";
                    // This value already holds only the last four digits, so it is just prefixed.
                    AccountNumber = bankInfo.DraftAccountNumberLastFour != null ? "····· " + bankInfo.DraftAccountNumberLastFour : " ";
                }
            }
        }

        public void GetInfoForPaymentSection(BillingInfoDetails billingInfo)
        {
            // For example, 42.5 gives "$ 42.50" and null gives an empty string. The decimal
            // separator follows the current culture, because no format provider is passed.
            string formatCurrency(decimal? val) => (val == null) ? string.Empty : ("$ " + string.Format("{0:0.00}", val));

            PaymentNextDue = formatCurrency(billingInfo.NextDueAmount);
            // A null date gives an empty string. The "/" in the pattern is replaced by the current
            // culture's date separator.
            PaymentNextDate = billingInfo.NextBillingDate?.ToString("MM/dd/yyyy") ?? "";
        }

        // show popup no internet
        private void ShowBillingInternetConnectionError()
        {
            // The primary button runs BackCommand, and taps outside the popup are set to be
            // ignored.
            var oopsPopupOptions = new PopupOptionModel
            {
                Title = Strings.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = BackCommand,
                IgnoreClickOutside = true
            };

            var dialog = new ExtendedConfirmationPopup(Strings.BillingInfo_Error_NoInternet, oopsPopupOptions);

            dialog.ShowAsync().DoNotAwait();
        }
    }
}
