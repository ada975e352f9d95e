using System;
using System.Linq;
using System.Threading.Tasks;

using LORVINOR.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MigratePage : ContentPageBase
	{

		#region View Model

		MigrateViewModel migrateViewModel;

		#endregion

		#region Events

		/// <summary>
		/// Buttons starts at opacity 0 in the markup; this fades it in over 750 ms and lifts it 20
		/// units, on every appearance.
		/// </summary>
		public async void Handle_Appearing(object sender, EventArgs e)
		{
            await Task.WhenAll(new[]
            {
                Buttons.FadeTo(1, 750, Easing.Linear),
                Buttons.TranslateTo(0, -20, 250),
            });
        }

        #endregion

        #region Constructors
        public MigratePage()
        {

            // The binding context is set before InitializeComponent so compiled bindings resolve
            // as the markup loads.
            migrateViewModel = new MigrateViewModel(this);
            BindingContext = migrateViewModel;

            InitializeComponent();
        }

		#endregion

        #region Layout

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            base.OnWindowInsetsChanged(inset); // very important to retain original setting
            ScrollView.Margin = inset; // extend all scrolling to the edges
            OuterStack.ForceLayout(); // repaint everything to fit
        }

		#endregion

		#region Migration

		// If the user has previousl been offered migration, don't show it to them again.
		private static string DontShowMigrationWizardAgainKey => "DontShowMigrationWizardAgain";

		public static async Task BurnTheMigrationWizard()
		{
			await LORVINOR.Utilities.KVPStore.SetValueAsync(DontShowMigrationWizardAgainKey, true);
		}

		public static bool ShouldShowMigrationWizard
		{
			get
			{
				// Reading this burns the flag whatever the outcome, so a user blocked here by the
				// settings or manual login is not offered the wizard on later reads either.
				if (LORVINOR.Utilities.KVPStore.GetValue<bool>(DontShowMigrationWizardAgainKey) != true)
				{
					// Always prevent this from being shown in the future, every foreground.
					BurnTheMigrationWizard().DoNotAwait();

					// Now if they should be shown it...
					if (!Core.AppConfiguration.Current.Get(x => x.Settings.SupressNoticeForMigration)
						&& LORVINOR.Core.Dependencies.FeatureAvailability.LoginFlowMode.Status != Core.LoginFlowMode.Manual)
					{
						return true;
					}
				}

				return false;

			}

		}

        #endregion

    }

}
