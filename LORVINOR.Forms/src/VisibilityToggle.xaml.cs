/*
 * A content view that flips the two-way bindable boolean Reveal through its Toggle command and
 * swaps the Eye image to match.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class VisibilityToggle : ContentView
	{
		/// <summary>
		/// Defaults to false and binds two-way, so a toggle writes the new value back to the bound
		/// source.
		/// </summary>
		public static readonly BindableProperty RevealProperty = BindableProperty.Create(
			nameof(Reveal),
			typeof(bool),
			typeof(VisibilityToggle),
			false,
			BindingMode.TwoWay);

		public VisibilityToggle()
		{
			InitializeComponent();
			RefreshUI();
		}

		public bool Reveal
		{
			get => (bool)GetValue(RevealProperty);
			set
			{
				bool shouldRefresh = Reveal != value;
				SetValue(RevealProperty, value);

				if (shouldRefresh) RefreshUI();
			}
		}

		public ICommand Toggle
		{
			get => new Command(() => ToggleHandler());
		}

		private Lazy<ImageSource> HiddenEyeImage
		{
			get => new Lazy<ImageSource>(() => ImageResourceExtension.GetImageNamed("HiddenEye.png"));
		}

		private Lazy<ImageSource> VisibilityEyeImage
		{
			get => new Lazy<ImageSource>(() => ImageResourceExtension.GetImageNamed("VisibilityEye.png"));
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Bindings set the value through SetValue without going through the Reveal setter, so
			// this path keeps the image in step with them.
			if (propertyName.Equals(nameof(Reveal), StringComparison.InvariantCulture))
			{
				RefreshUI();
			}
		}

		private void ToggleHandler()
		{
			Reveal = !Reveal;
		}

		private void RefreshUI()
		{
			// When Reveal is true the hidden-eye image shows, and when false the visibility-eye
			// image shows; either way the image is sized 20 by 20.
			Eye.Source = Reveal ? HiddenEyeImage.Value : VisibilityEyeImage.Value;
			Eye.HeightRequest = 20;
			Eye.WidthRequest = 20;
		}
	}
}
