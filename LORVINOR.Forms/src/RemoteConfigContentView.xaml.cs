/*
 * Shows a view built from XAML text fetched at run time, or a locally compiled ContentView type
 * when that text is missing or fails to parse. Setting either bindable name, and every completed
 * remote-configuration fetch, calls ReloadContent, which waits until both names are set and runs
 * one load at a time. lastLoadedXaml keeps identical text from being parsed twice, and
 * isFallbackLoaded keeps the fallback from being rebuilt. XAML containing a CachedImage named
 * RootImage stays hidden behind a progress view until the image commands swap in the content or an
 * error view.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using LORVINOR.Core;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace LORVINOR.Forms
{
	public partial class RemoteConfigContentView : ContentView
	{
		#region Fields
		/// <summary>
		/// Count of one, so only one ReloadContent run reads and updates lastLoadedXaml at a time;
		/// each wait is paired with the Release in finally.
		/// </summary>
		private readonly SemaphoreSlim reloadContentSemaphore = new SemaphoreSlim(1);

		/// <summary>
		/// Text last applied successfully. It is null after the fallback is shown and empty after a
		/// NotNeeded fetch. Either way the next valid XAML loads again, since valid text is never
		/// blank.
		/// </summary>
		private string lastLoadedXaml;
		private bool isFallbackLoaded;
		/// <summary>
		/// Parsed remote view held back while RootImage loads; the success command puts it into
		/// RemoteView.
		/// </summary>
		private View _remoteContent;
		private Command _rootImageLoadingErrorCommand;
		private Command _rootImageLoadingSuccessCommand;
		#endregion

		#region Constructors
		public RemoteConfigContentView()
		{
			InitializeComponent();

			// The handler holds only a weak reference, so the static event does not keep this view
			// alive. The first event raised after the view is collected removes the handler.
			var weakSelf = new WeakReference<RemoteConfigContentView>(this);
			EventHandler fetchCompletedHandler = null;
			fetchCompletedHandler = (sender, args) =>
			{
				if (weakSelf.TryGetTarget(out var self))
					self.OnRemoteConfigFetchCompleted(sender, args);
				else
					AppConfiguration.RemoteConfigFetchCompleted -= fetchCompletedHandler;
			};
			AppConfiguration.RemoteConfigFetchCompleted += fetchCompletedHandler;

			_rootImageLoadingErrorCommand = new Command(OnRootImageLoadingError);
			_rootImageLoadingSuccessCommand = new Command(OnRootImageLoadingSuccess);
		}
		#endregion

		#region Properties
		public DataTemplate ImageLoadingErrorTemplate { get; set; }

		public DataTemplate ImageLoadingProgressTemplate { get; set; }

		public static readonly BindableProperty RemoteXamlPropertyNameProperty = BindableProperty.Create(
			nameof(RemoteXamlPropertyName), 
			typeof(string),
			typeof(RemoteConfigContentView),
			null,
			BindingMode.OneWay,
			null,
		(b, o, n) => { (b as RemoteConfigContentView)?.ReloadContent(); });

		public string RemoteXamlPropertyName
		{
			get => (string) GetValue(RemoteXamlPropertyNameProperty);
			set => SetValue(RemoteXamlPropertyNameProperty, value);
		}

		public static readonly BindableProperty LocalFallbackClassNameProperty = BindableProperty.Create(
			nameof(LocalFallbackClassName),
			typeof(string),
			typeof(RemoteConfigContentView),
			null,
			BindingMode.OneWay,
			null,
		(b, o, n) => { (b as RemoteConfigContentView)?.ReloadContent(); });

		public string LocalFallbackClassName
		{
			get => (string)GetValue(LocalFallbackClassNameProperty);
			set => SetValue(LocalFallbackClassNameProperty, value);
		}

		public static readonly BindableProperty TrackingNameProperty = BindableProperty.Create(
			nameof(TrackingName),
			typeof(string),
			typeof(RemoteConfigContentView));

		public string TrackingName
		{
			get => (string)GetValue(TrackingNameProperty);
			set => SetValue(TrackingNameProperty, value);
		}
		#endregion

		#region Methods
		private void OnRemoteConfigFetchCompleted(object sender, EventArgs args)
		{
			if (args is RemoteConfigReceivedEventEventArgs configFetchArgs)
			{
				// A NotNeeded fetch clears the cache, so the current XAML is applied again even if
				// unchanged; other fetch states keep the cache.
				lastLoadedXaml = configFetchArgs.State == FetchState.NotNeeded
					? string.Empty
					: lastLoadedXaml;
			}
			ReloadContent();
		}

		public async Task ReloadContent()
		{
			// Each bindable property triggers a reload as it is set, so the first call usually
			// arrives before the other name is assigned and must return here.
			if(RemoteXamlPropertyName == null
			   || LocalFallbackClassName == null)
			{
				Logger.Current.Trace("Not ready to reload content yet (waiting on properties to be set.");
				return;
			}
			await reloadContentSemaphore.WaitAsync();
			try
			{
				var remoteXaml = GetRemoteXaml();
				var isRemoteXamlValid = !string.IsNullOrWhiteSpace(remoteXaml);
				if(isRemoteXamlValid)
				{
					// Unchanged text is skipped, so repeated fetches with the same XAML neither
					// parse it again nor log analytics.
					if(!remoteXaml.Equals(lastLoadedXaml))
					{
						var result = await TryLoadXaml(remoteXaml);
						if (!result)
						{
							LoadFallbackContent();
						}

						// Records whether the XAML parsed, plus its length and hash rather than
						// its text.
						var properties = new AnalyticsProperties();
						properties.AddOrUpdate(Analytics.PropertyKeys.IsSuccess, result.ToString());
						properties.AddOrUpdate(Analytics.PropertyKeys.TrackingName, TrackingName);
						properties.AddOrUpdate(Analytics.PropertyKeys.PropertyName, RemoteXamlPropertyName);
						properties.AddOrUpdate(Analytics.PropertyKeys.XamlLength, remoteXaml.Length.ToString());
						properties.AddOrUpdate(Analytics.PropertyKeys.XamlHash, remoteXaml.GetHashCode().ToString());
						Analytics.Current.TrackEvent(Analytics.EventKeys.RemoteXamlLoaded, properties);
					}
				}
				else
				{
					LoadFallbackContent();
				}
			}
			finally
			{
				reloadContentSemaphore.Release();
			}
		}

		private string GetRemoteXaml()
		{
			// Dependencies.BffRemoteXamlService is used whenever it accepts the name. Otherwise
			// the value comes from AppConfiguration, and a null value becomes an empty string,
			// which ReloadContent treats as missing.
			if (!string.IsNullOrWhiteSpace(this.RemoteXamlPropertyName))
			{
				if (Dependencies.BffRemoteXamlService.CanUse(this.RemoteXamlPropertyName))
				{
					return Dependencies.BffRemoteXamlService.GetRemoteXaml(RemoteXamlPropertyName);
				}
				else
				{
					var (rcResult, rcContent) = AppConfiguration.Current.GetPropertyValue(RemoteXamlPropertyName);
					if (rcResult)
					{
						return (rcContent ?? string.Empty).ToString();
					}
					else
					{
						PFAssert.Fail("RemoteConfigContentView: Remote Xaml Property not found in AppConfiguration.Settings class.");
					}
				}
			}

			// Reached for a blank name or a property AppConfiguration does not find, which sends
			// ReloadContent to the fallback.
			return null;
		}

		private ContentView GetLocalFallback()
		{
			if(!string.IsNullOrWhiteSpace(this.LocalFallbackClassName))
			{
				try
				{
					// Type.GetType resolves a name without an assembly qualifier only in the
					// calling assembly or the core library. An unresolved name yields null, which
					// fails IsAssignableFrom.
					var contentViewType = Type.GetType(this.LocalFallbackClassName);
					if (typeof(ContentView).IsAssignableFrom(contentViewType))
					{
						return Activator.CreateInstance(contentViewType) as ContentView;
					}
					else
					{
						PFAssert.Fail("RemoteConfigContentView: Local fallback class not found in LORVINOR.Forms");
					}
				}
				catch(Exception)
				{
					PFAssert.Fail("RemoteConfigContentView: Local fallback class not found in LORVINOR.Forms");
				}
			}

			// Every failed path ends here with an empty ContentView, so the fallback never sets
			// RemoteView.Content to null.
			return new ContentView();
		}

		private async Task<bool> TryLoadXaml(string xaml)
		{
			// Parsing and view assignment run on the UI thread. Exceptions inside are caught there
			// and become false, so ReloadContent shows the fallback.
			return await Device.InvokeOnMainThreadAsync<bool>(() =>
			{
				try
				{
                    var contentView = new ContentView().LoadFromXaml(xaml);
					var rootImage = contentView.FindByName<CachedImage>("RootImage");
                    if (rootImage != null)
                    {
                        rootImage.ErrorCommand = _rootImageLoadingErrorCommand;
                        rootImage.SuccessCommand = _rootImageLoadingSuccessCommand;

                        // ImageLoadingProgressTemplate must be set when RootImage exists. A null
                        // template throws here, the catch below returns false, and the fallback is
                        // shown.
                        var imageLoadingView = ImageLoadingProgressTemplate.CreateContent() as View;
                        var stackLayoutContainer = new StackLayout
                        {
                            Children = { contentView, imageLoadingView }
                        };
                        contentView.IsVisible = false;
                        RemoteView.Content = stackLayoutContainer;
                        _remoteContent = contentView;
                    }
                    else
                    {
                        RemoteView.Content = contentView;
                    }
                    NativeUIService.UpdateLayout(this);
					// The cache and flag change only after the view is in place, so a failed parse
					// leaves their previous values.
					lastLoadedXaml = xaml;
					isFallbackLoaded = false;
					return true;
				}
				catch (Exception)
				{
					PFAssert.Fail("Failed to load remote xaml content.");
					return false;
				}
			});
		}

		private async Task LoadFallbackContent()
		{
			if (!isFallbackLoaded)
			{
				await Device.InvokeOnMainThreadAsync(() =>
				{
					RemoteView.Content = GetLocalFallback();
					// Clearing the cache makes the next valid remote XAML load even if it matches
					// text shown earlier.
					lastLoadedXaml = null;
					isFallbackLoaded = true;
				});
			}
		}

        /// <summary>
        /// Bound to RootImage.SuccessCommand; replaces the progress container with the held content
        /// and makes it visible.
        /// </summary>
        private async void OnRootImageLoadingSuccess()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                RemoteView.Content = _remoteContent;
                _remoteContent.IsVisible = true;
            });
        }

        private async void OnRootImageLoadingError()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                // Replaces the progress container with a view from ImageLoadingErrorTemplate, so
                // the parsed content is never shown.
                RemoteView.Content = ImageLoadingErrorTemplate.CreateContent() as View; 
            });
        }

        #endregion
    }
}
