using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A view model for the info view of the subscription
    /// </summary>
    public class SubscriptionInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionInfoViewModel" /> class.
        /// </summary>
        /// <param name="pageBase">The association page.</param>
        /// <param name="galdalinService">The galdalin services.</param>
        public SubscriptionInfoViewModel(ContentPageBase pageBase, IPFX galdalinService) : base(pageBase)
        {
            _galdalinService = galdalinService;
            Title = Resources.Strings.SubscriptionInfoText;
        }

        /// <summary>
        /// Gets the appearing command.
        /// </summary>
        /// <value>The appearing command.</value>
        public ICommand AppearingCommand => new Command(async () => await OnAppear());

        private IPFX _galdalinService { get; set; }
        private string _productId;
        private string price;


        /// <summary>
        /// Gets or sets the price of the subscription.
        /// </summary>
        /// <value>The price.</value>
        public string Price
        {
            get => price;
            set
            {
                // An ordinal match skips SetProperty when the text is unchanged.
                if (string.Equals(price, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref price, value);
            }
        }





        #region Private Methods


        /// <summary>
        /// Se execută atunci când afișarea paginii este gata.
        /// </summary>
        private async Task OnAppear()
        {
            if (CheckConnection)
            {
                GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>> result = await _galdalinService.GetSubscriptionConfigurationsAsync();

                // A null or empty result gets the same popup as having no connection.
                if (result.Result != null && result.Result.Any())
                {
                    // Only the first configuration entry is used.
                    SubscriptionConfiguration subscription = result.Result.FirstOrDefault();
                    // Only iOS uses the Apple id; every other platform, Android included, uses the
                    // Google id.
                    _productId = DeviceInfo.Platform == DevicePlatform.iOS ? subscription.AppleSubscriptionId : subscription.GoogleSubscriptionId;
                    try
                    {
                        ProductModel productInfo = await Dependencies.InAppPurchaseService.GetProductInfo(_productId);
                        // A null productInfo formats both placeholders as empty text. For example,
                        // a template "{0}{1}" with symbol "$" and price "4.99" gives "$4.99".
                        Price = string.Format(AppConfiguration.Current.Get(x => x.Settings.SubscriptionInfoTemplateForPrice), productInfo?.CurrencySymbol, productInfo?.Price);
                    }
                    catch (Exception e)
                    {
                        // Lookup or formatting failures are logged and tracked only; Price keeps
                        // its previous value and no popup is shown.
                        Logger.Current.Error(e);
                        Analytics.Current.TrackException(e);
                    }
                }
                else
                    ShowConnectionErrorPopup();
            }
            else
                ShowConnectionErrorPopup();
        }

        #endregion
    }
}
