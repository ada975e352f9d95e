/*
 * Shows a member's guest list: the constructor builds a view model from shared dependencies and
 * binds it before loading the markup, and while the page is visible a connectivity subscription
 * reruns the model's appear logic.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class BCMemberGuestsListPage : ContentPageBase
	{
		public BCMemberGuestsListPage()
		{
			var model = new BCMemberGuestsListViewModel(this, Dependencies.GALDALINServices, Dependencies.ShareService, Dependencies.Get<IDialogService>(),
						Dependencies.Get<Resources.IResourceService>(), Dependencies.UserManager, Dependencies.Get<Upgrade.IMembershipUpgradeHandler>(), Dependencies.FeatureAvailability, Dependencies.EssentialsService);

			// Set before InitializeComponent so bindings in the markup find the model as soon as
			// it loads.
			BindingContext = model;

			this.InitializeComponent();

            NavigationBarBGColor = Color.Transparent;

            // While the page is showing, reloads on every network change, gained or lost, through the same path as appearing.
            connectivityChangedHandler = async (sender,args) => await model.OnAppear();
        }

        /// <summary>
        /// Kept as one stored delegate so unsubscribing removes the same instance that was added.
        /// </summary>
        private readonly EventHandler<ConnectivityChangedEventArgs> connectivityChangedHandler;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Removing first keeps a single subscription even if appearing runs twice in a row.
            Connectivity.ConnectivityChanged -= connectivityChangedHandler;
            Connectivity.ConnectivityChanged += connectivityChangedHandler;
        }

        protected override void OnDisappearing()
        {
            // The event is static, so leaving it attached would keep this page alive and reloading
            // while hidden.
            Connectivity.ConnectivityChanged -= connectivityChangedHandler;
            base.OnDisappearing();
        }

        public bool IsTabPage { get; set; }
	}
}
