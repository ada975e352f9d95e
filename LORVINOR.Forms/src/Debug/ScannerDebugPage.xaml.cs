/*
 * A diagnostic page that scans codes with the camera and appends a report for each scan to an
 * on-screen log. Scanning runs only while the page is shown. Each result pauses the scanner, shows
 * a loading indicator and builds the report. The report holds the raw or JSON-serialized result,
 * the regex filter setting, local pattern validation and the outcome of sending the text to the
 * mobile service. The service client is created once in the constructor with a token-refreshing
 * handler and reused for every scan.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IdentityModel.Client;
using Newtonsoft.Json;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;

namespace LORVINOR.Forms.Debug
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScannerDebugPage : ContentPageBase
	{
		MobileService authenticatedMobileService;

		public ScannerDebugPage()
		{
			InitializeComponent();
			this.ScannerView.OnScanResult += this.OnScanResult;
			this.ScannerView.Options = null;
			NavigationBarBGColor = Color.Transparent;
			var tokenProvider = AuthenticationManager.RefreshTokenDelegatingHandler;
			this.authenticatedMobileService = new MobileService(new GALDALINHttpClient(tokenProvider))
			{
				BaseUrl = Dependencies.Get<IHostService>().GetBaseUlrHost()
			};
		}

		private void OnScanResult(Result result)
		{
			// The work touches views, so it is marshalled to the main thread.
			Device.BeginInvokeOnMainThread(async () =>
			{
				// Results queued while an earlier scan is still being processed arrive with
				// scanning paused and are dropped.
				if (!this.ScannerView.IsScanning)
				{
					return;
				}

				// Scanning is paused before the await, so no second report can start until this
				// one has been appended.
				this.ScannerView.IsScanning = false;
				ScannerView.Opacity = 0;
				LoadingIndicator.IsVisible = true;

				// The toggle is read once on the main thread, so the whole report uses one mode
				// even if it is flipped meanwhile.
				var extendedLogsEnabled = this.ExtendedLogs.IsToggled;
				var logText = await this.GetLogText(extendedLogsEnabled, result);

				this.ScannerView.Opacity = 1;
				LoadingIndicator.IsVisible = false;

				this.Log.Text += logText;
				this.ScannerView.IsScanning = true;
			});
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			this.ScannerView.IsScanning = true;
		}

		protected override void OnDisappearing()
		{
			this.ScannerView.IsScanning = false;
			base.OnDisappearing();
		}

		private async Task<string> GetLogText(bool extendedLogsEnabled, Result result)
		{
			// Extended mode serializes the whole Result and breaks the line before each property
			// by replacing `,"`. Time parts are not zero-padded, so 9:05:03 prints as 9:5:3.
			var resultText = extendedLogsEnabled
				? $"[{DateTime.Now.Hour}:{DateTime.Now.Minute}:{DateTime.Now.Second}] {JsonConvert.SerializeObject(result)}".Replace(",\"", ",\n\"")
				: $"[{DateTime.Now.Hour}:{DateTime.Now.Minute}:{DateTime.Now.Second}] Scanned text: {result.Text}";

			var barcodeRegexFilterEnabledText = $"Link account barcode validation enabled: {AppConfiguration.Current.Get(x => x.Settings.EnableCameraBarcodeReaderRegexFilter)}";
			var linkAccountBarcodeValidText = $"Link account barcode validation passed: {this.ValidateBarcode(result.Text)}";
			var scanResult = await this.TryParseScanValueAsync(result.Text);
			var exerciseQrCodeValidText = scanResult.isValid
				? $"Exercise QR code valid: {scanResult.isValid}\nConverted link: {scanResult.message}"
				: $"Exercise QR code valid: {scanResult.isValid}\nError message: {scanResult.message}";

			return string.Join("\n", resultText, barcodeRegexFilterEnabledText, linkAccountBarcodeValidText, exerciseQrCodeValidText) + "\n\n";
		}

		/// <summary>
		/// With the filter setting off, every barcode passes. Otherwise it passes if any one of the
		/// five patterns matches, e.g. 12345678901 matches the local account pattern.
		/// </summary>
		private bool ValidateBarcode(string barcode)
		{
			if (AppConfiguration.Current.Get(x => x.Settings.EnableCameraBarcodeReaderRegexFilter))
			{
				var barcodeRegexFilters = new[]
				{
					@"^60\d{16}$", // global account number
					@"^1\d{10}$", // local account number
					@"^(R|r)(F|f)(\d|[A-Z]|[a-z]){8}$", // rehab plan,
					@"^(P|p)(F|f)(B|b|C|c)\d{8}([A-Z]|[a-z])$", // patient first name check (PFBxxxxxxxxt or PFCxxxxxxxxt)
					@"^(N|n)(F|f)(\d|[A-Z]|[a-z]){8}$", // note
				};

				foreach (var regex in barcodeRegexFilters)
				{
					var match = Regex.Match(barcode, regex);
					if (match.Success)
					{
						return true;
					}
				}

				return false;
			}
			else
			{
				return true;
			}
		}

		private async Task<(bool isValid, string message)> TryParseScanValueAsync(string text)
		{
			// Empty or whitespace text yields (false, "") without calling the service.
			if (!string.IsNullOrWhiteSpace(text))
			{
				var draftDeeplink = new DraftDeeplink
				{
					Data = text,
					Category = UrlCategory.Auto
				};

				try
				{
					var response = (await this.authenticatedMobileService.ProcessLinkAsync(draftDeeplink)).LogGALDALINResponse();
					var url = response.Result?.Url;

					// Validity means the service returned a URL; when it did not, the message is
					// null.
					return (url != null, url);
				}
				catch (GALDALINException ex)
				{
					return (false, $"Status code: {ex.StatusCode}\n {ex.Response}");
				}
				catch (Exception ex)
				{
					return (false, ex.Message);
				}
			}

			return (false, string.Empty);
		}
	}
}
