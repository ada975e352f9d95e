/*
 * Code-behind for a test page: it loads the XAML layout, then binds the page to a new
 * TestPageViewModel that receives the page itself.
 */
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using LORVINOR.DTO;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using System.Net.Http;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using Acr.UserDialogs;
using LORVINOR.Models;
using ContextMenu;
using SkiaSharp;
using ZXing.Net.Mobile.Forms;

namespace LORVINOR.Forms
{
	public partial class TestPage : ContentPageBase
	{
		public TestPage()
		{
			InitializeComponent();
			BindingContext = new TestPageViewModel(this);
		}
    }
}
