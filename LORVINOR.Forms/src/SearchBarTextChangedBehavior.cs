/*
 * Forwards each text change of the attached SearchBar to its SearchCommand, passing the new text
 * as the parameter; nothing runs when no command is set.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class SearchBarTextChangedBehavior : Behavior<SearchBar>
	{
		protected override void OnAttachedTo(SearchBar bindable)
		{
			base.OnAttachedTo(bindable);
			bindable.TextChanged += Bindable_TextChanged;
		}

		protected override void OnDetachingFrom(SearchBar bindable)
		{
			base.OnDetachingFrom(bindable);
			bindable.TextChanged -= Bindable_TextChanged;
		}

		private void Bindable_TextChanged(object sender, TextChangedEventArgs e)
		{
			SearchBar searchBar = (SearchBar)sender;
			searchBar.SearchCommand?.Execute(e.NewTextValue);
		}
	}
}
