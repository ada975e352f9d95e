/*
 * A Xamarin.Forms content view whose layout is defined entirely in its compiled XAML.
 */
using System.Net.Http;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FinalEditProfileView : ContentView
	{
		public FinalEditProfileView ()
		{
			// Builds the XAML-declared children; named elements are null until this runs.
			InitializeComponent ();
		}
	}
}
