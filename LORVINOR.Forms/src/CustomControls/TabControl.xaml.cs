/*
 * Lays out tabs as equal columns of a grid and slides a shared highlighter under the selected one.
 * Assigning Items rebuilds every column. Each tab view gets a tap recognizer carrying one shared
 * command and its column index. A tap runs TabSelectedCommand when it can execute and then raises
 * TabSelected. Tapping does not move the highlighter; SetTabItemSelected does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabControl
    {
        public static readonly BindableProperty TabSelectedCommandProperty = BindableProperty.Create(
            nameof(TabSelectedCommand), typeof(Command<int>),
            typeof(TabControl), default(Command<int>),
            BindingMode.TwoWay);

        public event EventHandler<int> TabSelected;

        public Command<int> TabSelectedCommand
        {
            get { return (Command<int>) GetValue(TabSelectedCommandProperty); }
            set { SetValue(TabSelectedCommandProperty, value); }
        }

        /// <summary>
        /// Length of the highlighter slide in milliseconds, as passed to TranslateTo.
        /// </summary>
        public uint HighlighterTranslationLength { get; set; } = 250;

        private readonly ICommand _itemTappedCommand;

        public TabControl()
        {
            InitializeComponent();
            // One command instance serves every tab, so BuildTabs can find its own recognizers by
            // reference.
            _itemTappedCommand = new Command<int>(OnTabSelected);
        }

        private TabControlItem[] _items;

        private readonly List<View> _tabViews = new List<View>();

        public TabControlItem[] Items
        {
            get { return _items; }
            set
            {
                // Compares references, so changing elements of the current array in place does not
                // rebuild.
                if (_items != value)
                {
                    _items = value;
                    BuildTabs(_items);
                }
            }
        }

        /// <summary>
        /// Only shows and moves the highlighter; no command runs and no event is raised.
        /// </summary>
        public void SetTabItemSelected(int tabItemIndex)
        {
            Highlighter.Opacity = 1;
            var x = CalculateHighlighterXPosition(tabItemIndex);
            Highlighter.TranslateTo(x, 0, HighlighterTranslationLength);
        }

        /// <summary>
        /// Hides the highlighter where it stands; the next SetTabItemSelected makes it visible
        /// again and slides it from there.
        /// </summary>
        public void ClearSelection()
        {
            Highlighter.Opacity = 0;
        }

        private void BuildTabs(TabControlItem[] items)
        {
            // Items must not be null, because Length is read before anything else.
            var count = items.Length;

            // One column was added per old view, so one is removed per view. Only recognizers
            // holding this control's command are removed, keeping any others a custom view
            // carries. This also stops a reused CustomContent from gaining duplicate taps.
            foreach (var oldView in _tabViews)
            {
                Children.Remove(oldView);
                ColumnDefinitions.RemoveAt(ColumnDefinitions.Count - 1);
                // Walks backwards so RemoveAt does not shift entries still to be checked.
                for (int g = oldView.GestureRecognizers.Count - 1; g >= 0; --g)
                {
                    if ((oldView.GestureRecognizers[g] as TapGestureRecognizer)?.Command == _itemTappedCommand)
                    {
                        oldView.GestureRecognizers.RemoveAt(g);
                    }
                }
            }
            _tabViews.Clear();

            for (int i = 0; i < count; ++i)
            {
                var item = items[i];
                var view = item.CustomContent ?? BuildDefaultTabItem(item);
                view.AutomationId = item.AutomationId;
                // The index i becomes the int that OnTabSelected receives.
                view.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = _itemTappedCommand,
                    CommandParameter = i
                });

                ColumnDefinitions.Add(new ColumnDefinition());

                Children.Add(view, i, 0);
                _tabViews.Add(view);
            }

            // The highlighter spans every column, so its translation can reach any tab.
            SetColumnSpan(Highlighter, count);
        }

        private static ContentView BuildDefaultTabItem(TabControlItem tabControlItem)
        {
            var contentView = new ContentView();

            var label = new ExtendedLabel()
            {
                Text = tabControlItem.Title,
                TextCase = ExtendedLabel.Casing.None,
                TextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PlaceholderContent_Text_Grey),
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = ResourceHelper.Get<double>(ResourceKeys.Global_Fonts_Size_H4),
                FontFamily = ResourceHelper.Get<OnPlatform<string>>(ResourceKeys.Global_Fonts_FontName_BodyMedium)
            };

            contentView.Content = label;
            contentView.Padding = tabControlItem.Padding;

            return contentView;
        }

        private double CalculateHighlighterXPosition(int index)
        {
            // Centres the highlighter on the column at the index, counting from the control's left
            // edge. Example: Width 300, three items, highlighter width 40, index 1 gives 100 + 50
            // - 20 = 130.
            return Width / Items.Length * index + Width / (Items.Length * 2) - Highlighter.Width / 2;
        }

        private void OnTabSelected(int tabIndex)
        {
            // The event is raised even when the command is missing or cannot execute.
            if (TabSelectedCommand?.CanExecute(tabIndex) == true)
            {
                TabSelectedCommand.Execute(tabIndex);
            }
            TabSelected?.Invoke(this, tabIndex);
        }
    }

    /// <summary>
    /// Describes one tab. If CustomContent is set, it replaces the default label, so Title and
    /// Padding go unused. AutomationId is applied to the view either way.
    /// </summary>
    public class TabControlItem
    {
        public View CustomContent { get; set; }

        public string Title { get; set; }

        public string AutomationId { get; set; }

        public Thickness Padding { get; set; }
    }
}
