/*
 * Lets FlexLayout place the chips first, then reads each visible chip's Y position to count the
 * rows. When there are more rows than MaxRows, it hides every chip below the last allowed row and
 * rewrites the text of the last visible FilterChipsLayout from TextTemplateLastItem. A MaxRows of
 * 0 or less turns the cut off.
 */
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Wrapping row of the applied filter chips, cut to MaxRows lines: the chips past the last
    /// line are hidden and the last shown chip says how many more there are (TextTemplateLastItem).
    /// </summary>
    public class WorkoutFilterFlexLayout : FlexLayout
    {
        public static readonly BindableProperty MaxRowsProperty = BindableProperty.Create(nameof(MaxRows), typeof(int), typeof(WorkoutFilterFlexLayout), 0);
        public static readonly BindableProperty TextTemplateLastItemProperty = BindableProperty.Create(nameof(TextTemplateLastItem), typeof(string), typeof(WorkoutFilterFlexLayout), null);

        public WorkoutFilterFlexLayout()
        {
            Wrap = FlexWrap.Wrap;
            Direction = FlexDirection.Row;
        }

        public int MaxRows
        {
            get => (int)GetValue(MaxRowsProperty);
            set => SetValue(MaxRowsProperty, value);
        }

        public string TextTemplateLastItem
        {
            get => (string)GetValue(TextTemplateLastItemProperty);
            set => SetValue(TextTemplateLastItemProperty, value);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
            if (MaxRows <= 0)
                return;
            // Rows are the distinct top Y values of the visible children in ascending order; a
            // line counts once only if all its chips have the same top.
            var rows = Children.Where(c => c.IsVisible).Select(c => c.Bounds.Y).Distinct().OrderBy(v => v).ToList();
            if (rows.Count <= MaxRows)
                return;
            var lastRowY = rows[MaxRows - 1];
            // Example: with MaxRows 2 and chips at Y 0, 0, 40, 40, 80, 80, lastRowY is 40 and the
            // two chips at 80 are hidden.
            var hidden = Children.Where(c => c.IsVisible && c.Bounds.Y > lastRowY).ToList();
            foreach (var child in hidden)
                child.IsVisible = false;
            if (Children.LastOrDefault(c => c.IsVisible) is FilterChipsLayout last && TextTemplateLastItem != null)
            {
                // The count passed is hidden.Count + 1 because the last shown chip's own text is
                // replaced too. With 2 chips hidden, the template receives 3.
                last.Text = string.Format(TextTemplateLastItem, hidden.Count + 1);
            }
        }
    }
}
