/*
 * Custom Android renderer for ExtendedBarGraph that paints the bar itself: a rounded background in
 * the element's background colour, then a rounded, gradient-filled section whose length is the
 * Progress fraction of the bar. Element changes and Progress updates set Complete, which
 * invalidates the view so Draw repaints it. When IsVertical is set, the canvas is rotated so the
 * same horizontal drawing code fills the bar from the bottom up.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using LORVINOR.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LORVINOR.Forms;

[assembly: ExportRenderer(typeof(ExtendedBarGraph), typeof(CustomProgressBarRenderer))]
namespace LORVINOR.Android
{
    public class CustomProgressBarRenderer : ProgressBarRenderer
    {
        private double complete;
        private ExtendedBarGraph BarGraph => Element != null ? Element as ExtendedBarGraph : null;
        
        public CustomProgressBarRenderer(Context context) : base(context)
        {
            // Views skip onDraw by default when this flag is set, so clearing it is needed for the
            // custom drawing to run.
            SetWillNotDraw(false);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            if (e.NewElement != null)
            {
                base.OnElementChanged(e);
                // Seeds the fill from the initial Progress so the first draw matches the element.
                Complete = e.NewElement.Progress;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == "Progress")
                Complete = Element.Progress;
        }

        public double Complete
        {
            get => complete;
            set
            {
                complete = value;
                // Every new value schedules a redraw, so Progress changes appear without any other
                // call.
                Invalidate();
            }
        }

        public override void Draw(Canvas canvas)
        {
            // Rotating -90° and shifting by -Height maps local x=0 to the view's bottom edge, so
            // bar length runs upward along the view's height and thickness along its width.
            if(BarGraph.IsVertical)
            {
                canvas.Rotate(-90);
                canvas.Translate(-Height, 0);
            }
            // Clears any foreground drawable so only the custom painting shows.
            if ((int)Build.VERSION.SdkInt > 23)
                Foreground = null;

            var cornerRadius = BarGraph.CornreRadius;
            
            var backgroundColorPaint = new Paint { Color = Element.BackgroundColor.ToAndroid() };
            var barLength = BarGraph.IsVertical ? Height : Width;
            var barThickness = BarGraph.IsVertical ? Width : Height;
            canvas.DrawRoundRect(new RectF(0, 0, barLength, barThickness), cornerRadius, cornerRadius, backgroundColorPaint);

            // Complete is a fraction of the full bar length, e.g. a 400 px bar at 0.25 fills 100 px.
            var width = (float) (barLength * Complete);
            var height = barThickness;
            // The gradient spans only the filled length, so the full start-to-end colour range
            // always appears within the progress part, whatever its size.
            var linearGradient = new LinearGradient(0,0, width, 0, BarGraph.GradientStart.ToAndroid(), BarGraph.GradientEnd.ToAndroid(), Shader.TileMode.Clamp);           
            var progressColorPaint = new Paint();
            progressColorPaint.SetShader(linearGradient);

            canvas.DrawRoundRect(new RectF(0, 0, width, height), cornerRadius, cornerRadius, progressColorPaint);
        }
    }
}
