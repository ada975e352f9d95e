/*
 * Shows a loading spinner with optional text, exposing IsLoading, Text and SpinnerColor as
 * bindable properties with wrapper properties. ShowText is derived from Text, so each Text change
 * raises a ShowText notification, both from the TextProperty callback and from the Text setter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class LoadingSpinnerView : ContentView
	{
		#region BindableProperty
		/// <summary>
		/// Is Loading property
		/// </summary>
		public static readonly BindableProperty IsLoadingProperty = BindableProperty.CreateAttached(
			propertyName: "IsLoading",
			returnType: typeof(bool),
			declaringType: typeof(LoadingSpinnerView),
			defaultValue: true,
			defaultBindingMode: BindingMode.TwoWay
		);

		/// <summary>
		/// Text property
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.CreateAttached(
			propertyName: "Text",
			returnType: typeof(string),
			declaringType: typeof(LoadingSpinnerView),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => (bindable as LoadingSpinnerView)?.OnPropertyChanged(nameof(ShowText))
		);

		/// <summary>
		/// Spinner Color property
		/// </summary>
		public static readonly BindableProperty SpinnerColorProperty = BindableProperty.CreateAttached(
			propertyName: "SpinnerColor",
			returnType: typeof(Color),
			declaringType: typeof(LoadingSpinnerView),
			defaultValue: (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_TextLight),
			defaultBindingMode: BindingMode.TwoWay
		);
		#endregion BindableProperty
		public LoadingSpinnerView()
		{
			InitializeComponent();
		}

		#region Properies
		/// <summary>
		/// Defaults to true, so the view reports loading until something sets it false.
		/// </summary>
		public bool IsLoading
		{
			get { return (bool)GetValue(IsLoadingProperty); }
			set
			{
				SetValue(IsLoadingProperty, value);
				OnPropertyChanged(nameof(IsLoading));
			}
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set
			{
				// Bindings call SetValue directly and skip this setter; the TextProperty callback
				// keeps ShowText notified in that case.
				SetValue(TextProperty, value);
				OnPropertyChanged(nameof(Text));
				OnPropertyChanged(nameof(ShowText));
			}
		}

		/// <summary>
		/// Null, empty or whitespace-only text such as "  " gives false.
		/// </summary>
		public bool ShowText => !string.IsNullOrWhiteSpace(Text);

		/// <summary>
		/// The default color is read from resources once, when the static fields are initialized.
		/// </summary>
		public Color SpinnerColor
		{
			get { return (Color)GetValue(SpinnerColorProperty); }
			set
			{
				SetValue(SpinnerColorProperty, value);
				OnPropertyChanged(nameof(SpinnerColor));
			}
		}
		#endregion Properies
	}
}
