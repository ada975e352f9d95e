// Stands in for ContextMenu's SideContextMenuView: a horizontal ScrollView holding View and, beside it,
// the context menu made from ContextTemplate, the menu a swipe to the side reveals.
using Xamarin.Forms;

namespace ContextMenu.Views
{
    public class SideContextMenuView : ScrollView
    {
        public static readonly BindableProperty ViewProperty = BindableProperty.Create(nameof(View), typeof(View), typeof(SideContextMenuView),
            propertyChanged: (b, o, n) => ((SideContextMenuView)b).Rebuild());
        public static readonly BindableProperty ContextTemplateProperty = BindableProperty.Create(nameof(ContextTemplate), typeof(DataTemplate), typeof(SideContextMenuView),
            propertyChanged: (b, o, n) => ((SideContextMenuView)b).Rebuild());
        public static readonly BindableProperty IsAutoCloseEnabledProperty = BindableProperty.Create(nameof(IsAutoCloseEnabled), typeof(bool), typeof(SideContextMenuView), false);

        readonly StackLayout row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

        public SideContextMenuView()
        {
            Orientation = ScrollOrientation.Horizontal;
            Content = row;
        }

        public View View
        {
            get => (View)GetValue(ViewProperty);
            set => SetValue(ViewProperty, value);
        }

        public DataTemplate ContextTemplate
        {
            get => (DataTemplate)GetValue(ContextTemplateProperty);
            set => SetValue(ContextTemplateProperty, value);
        }

        public bool IsAutoCloseEnabled
        {
            get => (bool)GetValue(IsAutoCloseEnabledProperty);
            set => SetValue(IsAutoCloseEnabledProperty, value);
        }

        void Rebuild()
        {
            row.Children.Clear();
            if (View != null)
                row.Children.Add(View);
            if (ContextTemplate?.CreateContent() is View menu)
                row.Children.Add(menu);
        }
    }
}
