/*
 * Adds a filled, borderless four-point Polyline to a layout's children when attached. The shape is
 * built from Width, Height, StartPoint, Degree and FillColor. It is computed once at attach time,
 * so later changes to these properties do not redraw it.
 */
using LORVINOR.Forms.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace LORVINOR.Forms
{
    public partial class TrianglePageBackgroundBehavior : BehaviorBase<Layout<View>>
    {
        public double? Width { get; set; }
        public double? Height { get; set; }
        public Color FillColor { get; set; }
        public Point StartPoint { get; set; } = new Point(0, -1);
        readonly double _defaultLayoutHeight = 300;
        public double Degree { get; set; } = 0.5;
        Polyline _polyLine = new Polyline();

        public TrianglePageBackgroundBehavior()
        {
        }

        protected override void OnAttachedTo(Layout<View> bindable)
        {
            // Width falls back to the main page's width, and Height falls back to 300.
            var width = this.Width ?? App.Current!.GetMainPage<Page>().Width;
            var height = this.Height ?? this._defaultLayoutHeight;
            this._polyLine = GetPolyLine(width, height);
            bindable.Children.Add(this._polyLine);
            base.OnAttachedTo(bindable);
        }

        Polyline GetPolyLine(double width, double height)
        {
            var polyLine = new Polyline();
            polyLine.Fill = new SolidColorBrush(FillColor);
            polyLine.FillRule = FillRule.EvenOdd;
            polyLine.StrokeThickness = 0;
            polyLine.Stroke = Brush.Transparent;
            polyLine.Points = GetPoints(width, height);
            return polyLine;
        }

        PointCollection GetPoints(double width, double height)
        {
            var points = new PointCollection();
            points.Add(this.StartPoint);
            points.Add(new Point(width, -1));
            points.Add(new Point(width, height));
            // Example: width 400, height 300 and Degree 0.5 give the points (0,-1), (400,-1),
            // (400,300) and (0,150). The left edge ends halfway down, so the bottom edge slopes.
            points.Add(new Point(0, (height) * (this.Degree)));
            return points;
        }
    }
}
