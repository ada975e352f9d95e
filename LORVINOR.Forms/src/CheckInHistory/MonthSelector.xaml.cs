/*
 * Lets the user step a month value back or forward from the current month, within limits. Each
 * button shifts Current by one month, which is pushed to the bound source, then recomputes button
 * visibility from the offset to the property's default month.
 */
using System;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CheckInHistory
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MonthSelector : Grid
	{
		private const int ForwardMonthLimit = 0;
		private const int BackwardMonthLimit = 6;
		private const int MonthsInYear = 12;

		/// <summary>
		/// The default is the first day of the month when the field initializes; on the 17th,
		/// Today.AddDays(-16).
		/// </summary>
		public static readonly BindableProperty CurrentProperty = BindableProperty.Create(
			nameof(Current),
			typeof(DateTime),
			typeof(MonthSelector),
			DateTime.Today.AddDays(-DateTime.Today.Day + 1),
			BindingMode.OneWayToSource
		);

		public MonthSelector()
		{
			InitializeComponent();
			UpdateButtonsState();
		}

		public DateTime Current
		{
			get => (DateTime) GetValue(CurrentProperty);
			set => SetValue(CurrentProperty, value);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			if (BindingContext != null)
			{
				// Commands exist only while a binding context is set, and each command name is
				// built from the context's type name.
				BackwardButton.Command = new ExtendedCommand(OnGoBackwardCommand, null, $"{BindingContext.GetType().Name}.GoMonthBackward");
				ForwardButton.Command = new ExtendedCommand(OnGoForwardCommand, null, $"{BindingContext.GetType().Name}.GoMonthForward");
			}
			else
			{
				BackwardButton.Command = null;
				ForwardButton.Command = null;
			}
		}

		private void OnGoBackwardCommand()
		{
			Current = Current.AddMonths(-1);

			UpdateButtonsState();
		}

		private void OnGoForwardCommand()
		{
			Current = Current.AddMonths(1);

			UpdateButtonsState();
		}

		private void UpdateButtonsState()
		{
			DateTime defaultValue = (DateTime) CurrentProperty.DefaultValue;
			
			// This counts the months from the default to Current. For example, three months back
			// gives -3, so backward stays visible (3 < 5) and forward stays visible (-3 < 0).
			int monthOffset = (Current.Year - defaultValue.Year) * MonthsInYear + Current.Month - defaultValue.Month;

			BackwardButton.IsVisible = -monthOffset < BackwardMonthLimit - 1;
			ForwardButton.IsVisible = monthOffset < ForwardMonthLimit;
		}
	}
}
