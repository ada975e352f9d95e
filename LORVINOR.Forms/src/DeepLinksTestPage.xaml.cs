/*
 * Lists the link intent types so each can be fired by hand. The view model builds one item per
 * IntentTypes value and narrows the items by title prefix as SearchText changes. A selected item's
 * type is sent to DeepLinkUtilities as a new LinkIntent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using static LORVINOR.Core.LinkIntent;
using LORVINOR.Forms.Behaviors;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IntentTypes = LORVINOR.Core.LinkIntent.IntentTypes;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DeepLinksTestPage : ContentPageBase
	{
		public DeepLinksTestPage()
		{
			InitializeComponent();
			BindingContext = new DeepLinksTestViewModel(this);
		}
	}

	public class DeepLinksTestViewModel : ViewModelBase
	{
		List<DeepLinkItem> _deepLinks;
		SmartObservableCollection<DeepLinkItem> _filteredDeepLinks;
		string _searchText;

		public DeepLinksTestViewModel(ContentPageBase page) : base(page)
		{
			// One item per IntentTypes value (the names of one value count once), in the order
			// Enum.GetValues returns them, which is sorted by underlying value.
			_deepLinks = Enum.GetValues(typeof(IntentTypes)).Cast<IntentTypes>().Distinct().Select(iType => new DeepLinkItem(iType)).ToList();
			// The first list is unfiltered and holds the same item objects that later filters
			// select from.
			FilteredDeepLinks = new SmartObservableCollection<DeepLinkItem>(_deepLinks);
		}

		public SmartObservableCollection<DeepLinkItem> FilteredDeepLinks
		{
			get => _filteredDeepLinks;
			private set
			{
				if (Equals(_filteredDeepLinks, value))
				{
					return;
				}
				SetProperty(ref _filteredDeepLinks, value);
			}
		}

		public string SearchText
		{
			get => _searchText;
			set
			{
				if (string.Equals(_searchText, value))
				{
					return;
				}
				SetProperty(ref _searchText, value);
				// Each accepted change filters again at once, while setting the same text again
				// does nothing.
				FilterDeepLinks(value);
			}
		}

		void FilterDeepLinks(string value)
		{
			// Null or empty text keeps every item. Otherwise a title must start with the text,
			// ignoring case, so "ab" matches "ABC" but not "CAB".
			var filteredDeepLinks = string.IsNullOrEmpty(value) ? _deepLinks : _deepLinks.Where(link => link.Title.StartsWith(value, StringComparison.InvariantCultureIgnoreCase)).ToList();
			// A new collection replaces the old one, and the FilteredDeepLinks setter reports it
			// as a change.
			FilteredDeepLinks = new SmartObservableCollection<DeepLinkItem>(filteredDeepLinks);
		}

		#region ICommands

		public ICommand DeepLinkSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<DeepLinkItem>(DeepLinkHandler, this, "DeepLinksTestViewModel.DeepLinkSelected"));

		Task DeepLinkHandler(DeepLinkItem deepLink)
		{
			// Only the intent type goes into the new LinkIntent, and the returned task is already
			// complete.
			DeepLinkUtilities.HandleDeepLink(new LinkIntent(deepLink.IntentType));
			return Task.CompletedTask;
		}
		#endregion
	}

	public class DeepLinkItem
	{
		public DeepLinkItem(IntentTypes intentType)
		{
			// The enum name becomes the title, which the search prefix is matched against.
			Title = intentType.ToString();
			IntentType = intentType;
		}

		public IntentTypes IntentType { get; set; }
		public string Title { get; set; }
	}
}
