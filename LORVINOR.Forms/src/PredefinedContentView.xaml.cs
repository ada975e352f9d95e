/*
 * A Xamarin.Forms view with two bindable styling properties, a background colour and a font
 * family, whose defaults come from shared resources, plus a way to read the vertical position of
 * its ContentStack element after layout.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;


namespace LORVINOR.Forms
{
	public partial class PredefinedContentView : ContentView
	{
		/// <summary>
		/// The default is read once, when the static fields initialise, so later changes to that
		/// resource do not change it.
		/// </summary>
		public static readonly BindableProperty ContentStackBackgroundColorProperty =
			BindableProperty.Create(
			nameof(ContentStackBackgroundColor),
			typeof(Color),
			typeof(PredefinedContentView),
			ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_CardBackground));

		public Color ContentStackBackgroundColor
		{
			get
			{
				return (Color)GetValue(ContentStackBackgroundColorProperty);
			}
			set
			{
				SetValue(ContentStackBackgroundColorProperty, value);
			}
		}

		public static readonly BindableProperty CategoryNameFontFamilyProperty =
			BindableProperty.Create(
				nameof(CategoryNameFontFamily),
				typeof(string),
				typeof(PredefinedContentView),
				ResourceHelper.Get<string>(ResourceKeys.Global_Fonts_FontName_Body));

		public string CategoryNameFontFamily
		{
			get
			{
				return (string)GetValue(CategoryNameFontFamilyProperty);
			}
			set
			{
				SetValue(CategoryNameFontFamilyProperty, value);
			}
		}

		public PredefinedContentView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Y is relative to the parent and set by layout, so call this after layout has run.
		/// </summary>
		public double GetStackY()
		{
			return ContentStack.Y;
		}
	}
}
