/*
 * Binds a link-account view model built with the permission service, keeps the page padding equal
 * to the window insets, and on first appearance fades two stacks in while sliding them up into
 * place.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core.Interfaces;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class LinkMembershipPage : ContentPageBase
	{
		/// <summary>
		/// Set on first OnAppearing so the entrance animation runs once per page instance.
		/// </summary>
		private bool alreadyAppeared;

		public LinkMembershipPage()
		{
			this.InitializeComponent();
			this.BindingContext = new LinkAccountViewModel(this, LORVINOR.Core.Dependencies.Get<IPermissionService>());
			this.BottomStack.Opacity = 0d;
			this.MiddleStack.Opacity = 0d;

			this.RefreshWindowInsets();
		}

		protected override void OnWindowInsetsChanged(Thickness inset)
		{
			base.Padding = inset;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			if (this.alreadyAppeared)
			{
				return;
			}

			this.alreadyAppeared = true;

			// Pushes each stack down by half its height (a 200-unit stack moves 100 units) so
			// TranslateTo(0, 0) slides it back up.
			this.BottomStack.TranslationY = this.BottomStack.TranslationY + this.BottomStack.Height / 2;
			this.MiddleStack.TranslationY = this.MiddleStack.TranslationY + this.MiddleStack.Height / 2;

			_ = Task.Run(() => this.AnimateAsync());
		}

		private async Task AnimateAsync()
		{
			// All four 250 ms animations run together.
			await Task.WhenAll(
				this.BottomStack.FadeTo(1, 250),
				this.BottomStack.TranslateTo(0, 0, 250),

				this.MiddleStack.FadeTo(1, 250),
				this.MiddleStack.TranslateTo(0, 0, 250));
		}
	}
}
