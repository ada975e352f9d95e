// Stand-in for Android.Widget.TextView (Mono.Android.dll): a view that shows text; here it only keeps the text and
// its settings.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : Android.Views.View
	{
		public TextView (Context context) : base (context)
		{
		}

		public string Text { get; set; }
		public Android.Views.GravityFlags Gravity { get; set; }
		public Android.Graphics.Typeface Typeface { get; set; }

		public virtual void SetShadowLayer (float radius, float dx, float dy, Android.Graphics.Color color)
		{
		}

		public virtual void SetAutoSizeTextTypeUniformWithConfiguration (int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit)
		{
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
		}
	}
}
