// Stands in for the phone's screen and touch: the page on top as text (its title, then each visible element
// in order, what can be touched numbered), the alerts, action sheets and prompts that Page.DisplayAlert,
// DisplayActionSheet and DisplayPromptAsync send and the Acr.UserDialogs stand-in's dialogs as blocks with
// numbered answers, the browser stand-in over the app while it is open; and the touches that reach those
// elements as a real touch would (tap, type, pick, toggle, back, go).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Host
{
    /// <summary>
    /// Render and Touch both rebuild the text and the target list through Collect, so a number
    /// always refers to the elements as they stand at the moment of the touch. The weak tables
    /// keyed by elements keep host-side state for each element (tab bar visibility, templated item
    /// views, picker hooks, web pages) only as long as that element lives.
    /// </summary>
    public class Screen
    {
        /// <summary>An element that can be touched, as numbered on the screen.</summary>
        class Target
        {
            /// <summary>
            /// Kind is the bracketed word shown before the number; Touch uses it in its error text
            /// and to accept a tap on an entry.
            /// </summary>
            public string Kind;
            /// <summary>
            /// An action is null when the element does not take that verb; for a disabled element
            /// Add clears every action except Go.
            /// </summary>
            public Action Tap;
            public Action<string> Type;
            public Action<string> Pick;
            public Action Toggle;
            public Action<string> Go;
        }

        /// <summary>An alert, action sheet or prompt that Forms sent; Answers in the order shown.</summary>
        class FormsDialog
        {
            /// <summary>
            /// Kind is "alert", "action sheet", "prompt" or "picker", and it heads the rendered
            /// block.
            /// </summary>
            public string Kind;
            public string Title;
            public string Message;
            public string Placeholder;
            /// <summary>
            /// A prompt's current value: typing into its entry sets it, and the accept answer reads
            /// it when it runs.
            /// </summary>
            public string Text;
            public List<(string Text, Action Answer)> Answers = new List<(string, Action)>();
            /// <summary>
            /// Back runs Cancel, which need not be one of the Answers.
            /// </summary>
            public Action Cancel;
            /// <summary>
            /// Only pickers set Choice; while Set is null, RenderDialog adds no choice line.
            /// </summary>
            public (string Kind, string Label, Action<string> Set) Choice;
        }

        readonly Application app;
        /// <summary>
        /// The list holds both FormsDialog and PendingDialog objects, oldest first; every read and
        /// change happens under a lock on the list itself.
        /// </summary>
        readonly List<object> dialogs = new List<object>();
        /// <summary>
        /// For each tab controller, whether the bar was last toggled hidden; the box starts false,
        /// so a bar counts as shown until told otherwise.
        /// </summary>
        readonly ConditionalWeakTable<ITabBarController, StrongBox<bool>> tabBars = new ConditionalWeakTable<ITabBarController, StrongBox<bool>>();
        /// <summary>
        /// For each items view, the views made from its templates, keyed by role and item, so an
        /// item keeps the same view and its state from one render to the next.
        /// </summary>
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        /// <summary>
        /// Marks pickers whose focus hook is already attached, so Walk attaches it only once; the
        /// stored value is unused.
        /// </summary>
        readonly ConditionalWeakTable<VisualElement, object> pickers = new ConditionalWeakTable<VisualElement, object>();
        readonly ConditionalWeakTable<FormsWebView, HostWebView> webViews = new ConditionalWeakTable<FormsWebView, HostWebView>();
        StringBuilder text;
        List<Target> targets;
        /// <summary>
        /// True while Add should number what it lists; Collect turns it on only for the topmost
        /// layer, so a touch cannot reach what a dialog or overlay covers.
        /// </summary>
        bool numbering;
        /// <summary>
        /// Above zero while walking inside a row or tappable view already shown as one summary
        /// line; Line then drops text, but Add still lists the controls inside.
        /// </summary>
        int summaryDepth;

        public Screen(Application app)
        {
            this.app = app;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
            {
                // Without an Accept text the alert has a single answer, cancel, which resolves
                // false, the same result that back gives.
                var dialog = new FormsDialog { Kind = "alert", Title = args.Title, Message = args.Message, Cancel = () => args.SetResult(false) };
                if (args.Accept != null)
                    dialog.Answers.Add((args.Accept, () => args.SetResult(true)));
                dialog.Answers.Add((args.Cancel, () => args.SetResult(false)));
                Show(dialog);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                var dialog = new FormsDialog { Kind = "action sheet", Title = args.Title, Cancel = () => args.SetResult(args.Cancel) };
                // Answers run through the buttons, then destruction, then cancel, with nulls
                // dropped; for example, buttons A and B, no destruction and cancel "Cancel" give
                // A, B, Cancel, and each returns its own text.
                foreach (var button in (args.Buttons ?? Enumerable.Empty<string>()).Append(args.Destruction).Append(args.Cancel).Where(b => b != null))
                    dialog.Answers.Add((button, () => args.SetResult(button)));
                Show(dialog);
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) =>
            {
                var dialog = new FormsDialog { Kind = "prompt", Title = args.Title, Message = args.Message, Placeholder = args.Placeholder, Text = args.InitialValue ?? "", Cancel = () => args.SetResult(null) };
                // dialog.Text is read only when accept runs, so text typed into the prompt's entry
                // beforehand becomes the result.
                dialog.Answers.Add((args.Accept, () => args.SetResult(dialog.Text)));
                dialog.Answers.Add((args.Cancel, () => args.SetResult(null)));
                Show(dialog);
            });
        }

        void Show(FormsDialog dialog)
        {
            // The dialog is only queued here; it appears, and becomes touchable if it is on top,
            // at the next Collect.
            lock (dialogs)
                dialogs.Add(dialog);
        }

        /// <summary>The dialogs showing, oldest first: Forms' and the Acr.UserDialogs stand-in's, in the order they appeared.</summary>
        List<object> Dialogs()
        {
            lock (dialogs)
            {
                var pending = (UserDialogs.Instance as UserDialogsImpl)?.Pending ?? new List<PendingDialog>();
                dialogs.RemoveAll(d => d is PendingDialog p && !pending.Contains(p));
                dialogs.AddRange(pending.Where(p => !dialogs.Contains(p)));
                return dialogs.ToList();
            }
        }

        /// <summary>
        /// A toast has a message and no buttons; Collect and Back skip toasts when finding the top
        /// dialog, so a toast never blocks touches on what lies under it.
        /// </summary>
        static bool IsToast(object dialog) => dialog is PendingDialog p && p.Buttons.Count == 0 && p.Message != null;

        /// <summary>The pages shown, from the root (the top modal page, else the main page) to the page on top.</summary>
        public static List<Page> VisiblePages(Application app)
        {
            var pages = new List<Page>();
            // The walk starts at the newest modal page if there is one, and otherwise at MainPage.
            var page = app.MainPage == null ? null : app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
            while (page != null)
            {
                pages.Add(page);
                // Each container hands over to the child it shows: for example, a modal
                // NavigationPage holding a TabbedPage gives the navigation page, the tabbed page,
                // then the current tab; a FlyoutPage shows its flyout only while it is presented.
                switch (page)
                {
                    case NavigationPage navigation:
                        page = navigation.CurrentPage;
                        break;
                    case FlyoutPage flyout:
                        page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                        break;
                    case MultiPage<Page> tabs:
                        page = tabs.CurrentPage;
                        break;
                    default:
                        page = null;
                        break;
                }
            }
            return pages;
        }

        /// <summary>Whether a loading overlay (UserDialogs.Loading) covers the app.</summary>
        public bool IsLoading => Dialogs().Any(d => d is PendingDialog p && p.Buttons.Count == 0 && p.Message == null);

        /// <summary>The screen as text; the numbers it gives are the ones the touches use. Call on the main thread.</summary>
        public string Render()
        {
            Collect();
            return text.ToString();
        }

        void Collect()
        {
            text = new StringBuilder();
            targets = new List<Target>();
            // An open browser covers everything, so it alone is rendered and numbered.
            var browser = HostBrowser.Open;
            if (browser != null)
            {
                numbering = true;
                RenderBrowser(browser);
                return;
            }
            var shown = Dialogs();
            // The top dialog is the newest one that is not a toast; the pages are numbered only
            // when there is neither such a dialog nor an overlay.
            var top = shown.LastOrDefault(d => !IsToast(d));
            var overlay = HostNativeUIService.Overlay;
            numbering = top == null && overlay == null;
            RenderPages();
            if (overlay != null)
            {
                // The native overlay dialog above every page (NativeUIService.ShowGlobalOverlay).
                numbering = top == null;
                Line($"-- overlay: {overlay.Title ?? overlay.GetType().Name} --");
                Walk(overlay);
                Line("--");
            }
            foreach (var dialog in shown)
            {
                // Every dialog is rendered, oldest first, but only the top one gets numbers.
                numbering = dialog == top;
                RenderDialog(dialog);
            }
        }

        void RenderPages()
        {
            var pages = VisiblePages(app);
            if (pages.Count == 0)
            {
                Line("(no page)");
                return;
            }
            var page = pages.Last();
            // The heading uses the top page's title, or its type name when it has none.
            Line($"== {page.Title ?? page.GetType().Name} ==");
            // Title views and toolbar items come from every page in the chain, so a
            // NavigationPage's items and its current page's items both appear; Activate fires the
            // item as a touch would.
            foreach (var holder in pages)
            {
                var titleView = NavigationPage.GetTitleView(holder);
                if (titleView != null)
                    Walk(titleView);
                foreach (var item in holder.ToolbarItems)
                    Add("button", item.Text ?? ImageName(item.IconImageSource), tap: () => ((IMenuItemController)item).Activate(), enabled: item.IsEnabled);
            }
            Walk(page);
            // Tabs are listed after the page content, as a bottom bar, with the current tab
            // starred; a bar that TabBarHidden reports hidden is left out.
            foreach (var tabs in pages.OfType<TabbedPage>().Where(t => !TabBarHidden(t)))
            {
                foreach (var tab in tabs.Children)
                    Add("tab", (tab == tabs.CurrentPage ? "*" : "") + (tab.Title ?? ImageName(tab.IconImageSource)), tap: () =>
                    {
                        // CurrentPage is set before the controller is told of the tap, so the tap
                        // handler already sees the new tab.
                        tabs.CurrentPage = tab;
                        (tabs as ITabBarController)?.SendPageItemTapped(tab);
                    }, enabled: tab.IsEnabled);
            }
        }

        /// <summary>As the app's bottom bar renderer: ITabBarController.ToggleTabBarVisibility hides or shows the bar, and a hidden bar is reported back.</summary>
        internal bool TabBarHidden(TabbedPage tabs)
        {
            if (!(tabs is ITabBarController controller))
                return false;
            // The toggle handler is attached on first query; a hide also sets IsTabBarHidden,
            // while a show only clears the box.
            if (!tabBars.TryGetValue(controller, out var hidden))
            {
                hidden = new StrongBox<bool>();
                tabBars.Add(controller, hidden);
                controller.TabBarVisibilityToggled += (sender, hide) =>
                {
                    hidden.Value = hide;
                    if (hide)
                        controller.IsTabBarHidden = true;
                };
            }
            return hidden.Value;
        }

        void RenderDialog(object dialog)
        {
            if (dialog is FormsDialog forms)
            {
                Line($"-- {forms.Kind}{(string.IsNullOrEmpty(forms.Title) ? "" : ": " + forms.Title)} --");
                if (!string.IsNullOrEmpty(forms.Message))
                    Line(forms.Message);
                // A prompt renders an entry showing its placeholder and current text; typing
                // changes only dialog.Text until an answer is chosen.
                if (forms.Kind == "prompt")
                    Add("entry", $"{forms.Placeholder} = {forms.Text}", type: t => forms.Text = t);
                if (forms.Choice.Set != null)
                    Add(forms.Choice.Kind, forms.Choice.Label, pick: choice => forms.Choice.Set(choice));
                foreach (var answer in forms.Answers)
                    Add("button", answer.Text, tap: () => Close(forms, answer.Answer));
            }
            else if (dialog is PendingDialog pending)
            {
                var kind = pending.Buttons.Count > 0 ? "dialog" : pending.Message != null ? "toast" : "loading";
                Line($"-- {kind}{(string.IsNullOrEmpty(pending.Title) ? "" : ": " + pending.Title)} --");
                if (!string.IsNullOrEmpty(pending.Message))
                    Line(pending.Message);
                for (int i = 0; i < pending.Buttons.Count; i++)
                {
                    // The index is copied for each pass so that every button answers with its own
                    // position.
                    int index = i;
                    Add("button", pending.Buttons[i], tap: () => pending.Answer(index));
                }
            }
            Line("--");
        }

        /// <summary>The list (or calendar, or clock) a focused picker opens; picking sets its value and closes it.</summary>
        bool OpenPicker(VisualElement input)
        {
            // The picker takes the focus first, the way the phone opens its list; Cancel gives the
            // focus back.
            SetFocus(input, true);
            var dialog = new FormsDialog { Kind = "picker", Cancel = () => SetFocus(input, false) };
            // Choosing closes the dialog, sets the value as the user would, then unfocuses through
            // Cancel.
            void Set(BindableProperty property, object value) => Close(dialog, () =>
            {
                FromUser(input, property, value);
                dialog.Cancel();
            });
            switch (input)
            {
                case Picker picker:
                    dialog.Title = picker.Title;
                    // The choice text goes through Choice before Set runs, so an unknown item
                    // throws while the dialog is still open.
                    dialog.Choice = ("picker", $"{picker.Title} ({string.Join(" | ", picker.Items)})", choice => Set(Picker.SelectedIndexProperty, Choice(picker.Items, choice)));
                    break;
                case DatePicker date:
                    // The date is shown in the picker's Format with its allowed range as
                    // yyyy-MM-dd; DateTime.Parse reads the choice with the current culture, and
                    // any time part is dropped.
                    dialog.Choice = ("date", $"{date.Date.ToString(date.Format)} ({date.MinimumDate:yyyy-MM-dd} to {date.MaximumDate:yyyy-MM-dd})", choice => Set(DatePicker.DateProperty, DateTime.Parse(choice).Date));
                    break;
                case TimePicker time:
                    // The time is added to today's date so the picker's Format applies; a choice
                    // such as 07:30 goes through TimeSpan.Parse.
                    dialog.Choice = ("time", DateTime.Today.Add(time.Time).ToString(time.Format), choice => Set(TimePicker.TimeProperty, TimeSpan.Parse(choice)));
                    break;
            }
            dialog.Answers.Add(("Cancel", dialog.Cancel));
            Show(dialog);
            // Returning true lets the focus request succeed, so the picker reports itself focused
            // while its dialog is shown.
            return true;
        }

        void Close(FormsDialog dialog, Action answer)
        {
            // Because removal happens before the answer runs, an answer that opens another dialog
            // adds it after this one has already gone.
            lock (dialogs)
                dialogs.Remove(dialog);
            answer();
        }

        void RenderBrowser(HostBrowser browser)
        {
            // GetLeftPart(UriPartial.Path) drops the query and fragment from the heading.
            Line($"== Browser: {new Uri(browser.Url).GetLeftPart(UriPartial.Path)} ==");
            foreach (var line in browser.Lines)
                Line(line);
            foreach (var field in browser.VisibleFields)
                Add("entry", $"{field.Label} = {(field.Secret ? new string('*', field.Value.Length) : field.Value)}", type: t => field.Value = t);
            if (!string.IsNullOrEmpty(browser.SubmitText))
                Add("button", browser.SubmitText, tap: browser.Submit);
        }

        void Line(string line)
        {
            // Blank lines are dropped and the rest are trimmed, and nothing is written while
            // inside a summary.
            if (summaryDepth == 0 && !string.IsNullOrWhiteSpace(line))
                text.AppendLine(line.Trim());
        }

        void Add(string kind, string label, Action tap = null, Action<string> type = null, Action<string> pick = null, Action toggle = null, Action<string> go = null, bool enabled = true)
        {
            // Without numbering the element is shown but kept out of targets, so Touch cannot
            // reach it.
            if (!numbering)
            {
                text.AppendLine($"[{kind}: {label}]");
                return;
            }
            targets.Add(new Target { Kind = kind, Tap = enabled ? tap : null, Type = enabled ? type : null, Pick = enabled ? pick : null, Toggle = enabled ? toggle : null, Go = go });
            // The number is the target's 1-based position in targets, the same index Touch uses.
            text.AppendLine($"[{kind} {targets.Count}: {label}]{(enabled ? "" : " (disabled)")}");
        }

        void Walk(Element element)
        {
            // The focus hook is attached before the visibility check, and an unfocus request is
            // always allowed.
            if ((element is Picker || element is DatePicker || element is TimePicker) && element is VisualElement shown && !pickers.TryGetValue(shown, out _))
            {
                // As the phone's picker renderers: a picker given the focus (even one kept hidden behind a field) opens its dialog.
                pickers.Add(shown, null);
                shown.FocusChangeRequested += (sender, request) => request.Result = !request.Focus || OpenPicker(shown);
            }
            // An invisible element hides its whole subtree.
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            // Elements that are not visual elements count as enabled.
            var enabled = !(element is VisualElement v) || v.IsEnabled;
            switch (element)
            {
                case FormsWebView web:
                    // Each FormsWebView gets one HostWebView for its lifetime, so the loaded page
                    // and what was typed into its fields survive between renders.
                    if (!webViews.TryGetValue(web, out var page))
                        webViews.Add(web, page = new HostWebView(web));
                    Add("web", Uri.TryCreate(web.CurrentUrl, UriKind.Absolute, out var address) ? address.GetLeftPart(UriPartial.Path) : web.CurrentUrl ?? "(page)", go: page.Go);
                    foreach (var line in page.Lines)
                        Line(line);
                    foreach (var field in page.VisibleFields)
                        Add("entry", $"{field.Label} = {field.Value}", type: t => field.Value = t);
                    if (!string.IsNullOrEmpty(page.SubmitText))
                        Add("button", page.SubmitText, tap: page.Submit);
                    return;
                case WebView web:
                    // A plain WebView's go runs Navigate, which raises Navigating and, unless that
                    // is cancelled, Navigated.
                    Add("web", (web.Source as UrlWebViewSource)?.Url ?? "(page)", go: url => Navigate(web, url));
                    return;
                case ZXing.Net.Mobile.Forms.ZXingScannerView camera:
                    // The camera: `type N text` holds a keytag (a CODE 128 barcode of that text) in front of it.
                    Add("camera", camera.IsScanning ? "scanning" : "off", type: t => camera.RaiseScanResult(new ZXing.Result(t, null, null, ZXing.BarcodeFormat.CODE_128)), enabled: enabled);
                    return;
                case Entry entry:
                    // Passwords show one star for each character, and a read-only entry is listed
                    // as disabled.
                    Add("entry", $"{entry.Placeholder} = {(entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text)}", type: t => Type(entry, t), enabled: enabled && !entry.IsReadOnly);
                    return;
                case Editor editor:
                    Add("entry", $"{editor.Placeholder} = {editor.Text}", type: t => Type(editor, t), enabled: enabled && !editor.IsReadOnly);
                    return;
                case SearchBar search:
                    // Typing into a search bar also presses its search button, as submitting from
                    // the keyboard does.
                    Add("entry", $"{search.Placeholder} = {search.Text}", type: t => { Type(search, t); ((ISearchBarController)search).OnSearchButtonPressed(); }, enabled: enabled);
                    return;
                case Button button:
                    // The label falls back from the button's text to its accessible name, then to
                    // its image.
                    Add("button", button.Text ?? AutomationProperties.GetName(button) ?? ImageName(button.ImageSource), tap: () => Press(button), enabled: enabled);
                    return;
                case ImageButton imageButton:
                    Add("button", AutomationProperties.GetName(imageButton) ?? ImageName(imageButton.Source), tap: () => Press(imageButton), enabled: enabled);
                    return;
                case Switch toggle:
                    // Toggling goes through SetValueFromRenderer, so the change arrives as a user
                    // change and raises Toggled.
                    Add("switch", toggle.IsToggled ? "on" : "off", toggle: () => FromUser(toggle, Switch.IsToggledProperty, !toggle.IsToggled), enabled: enabled);
                    return;
                case CheckBox check:
                    Add("checkbox", check.IsChecked ? "on" : "off", toggle: () => FromUser(check, CheckBox.IsCheckedProperty, !check.IsChecked), enabled: enabled);
                    return;
                case Picker picker:
                    // The selected item is shown only when SelectedIndex is within the items;
                    // otherwise the value is empty.
                    Add("picker", $"{picker.Title} = {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "")} ({string.Join(" | ", picker.Items)})",
                        pick: choice => Pick(picker, choice), enabled: enabled);
                    return;
                case DatePicker date:
                    // Picking a date wraps the change in focus and unfocus, as the phone's date
                    // dialog does; picking a time sets the value without touching focus.
                    Add("date", date.Date.ToString(date.Format), pick: choice => { SetFocus(date, true); FromUser(date, DatePicker.DateProperty, DateTime.Parse(choice).Date); SetFocus(date, false); }, enabled: enabled);
                    return;
                case TimePicker time:
                    Add("time", DateTime.Today.Add(time.Time).ToString(time.Format), pick: choice => FromUser(time, TimePicker.TimeProperty, TimeSpan.Parse(choice)), enabled: enabled);
                    return;
                case ActivityIndicator indicator:
                    // A running indicator shows one "(loading)" line; a stopped one shows nothing.
                    if (indicator.IsRunning)
                        Line("(loading)");
                    return;
                case ListView list:
                    WalkList(list);
                    return;
                case ItemsView items:
                    WalkItems(items);
                    return;
            }
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                Add("tap", Summary(view), tap: () => Tapped(view, view), enabled: enabled);
                summaryDepth++;
                WalkChildren(view);
                summaryDepth--;
                return;
            }
            if (element is Label label)
            {
                Line(LabelText(label));
                // The label's text is written as a line, and each span with a tap gesture becomes
                // its own tap target.
                foreach (var span in label.FormattedText?.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) ?? Enumerable.Empty<Span>())
                    Add("tap", span.Text, tap: () => Tapped(span, label), enabled: enabled);
                return;
            }
            WalkChildren(element);
        }

        void WalkChildren(Element element)
        {
            // Layouts and other containers fall through to their logical children.
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is Grid grid)
                // What stands only in rows of a fixed height of 0 has no room on the screen (a collapsed row).
                children = children.Where(c => !Enumerable.Range(Grid.GetRow(c), Grid.GetRowSpan(c)).All(r => r < grid.RowDefinitions.Count && grid.RowDefinitions[r].Height.IsAbsolute && grid.RowDefinitions[r].Height.Value == 0))
                    .OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c)).ToList();
            // The children are copied before walking, so the walk does not depend on the live
            // collection.
            foreach (var child in children.ToList())
                Walk(child);
        }

        void WalkList(ListView list)
        {
            // Header first, then the rows, then the footer, as the list shows them.
            WalkHeader(list.Header);
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    // A group header with content is walked as a cell with no row tap; rows tap
                    // with their group and row index.
                    if (group.HeaderContent != null)
                        WalkCell(group.HeaderContent, null);
                    for (int i = 0; i < group.Count; i++)
                    {
                        // The indexes are copied so that each row's tap names its own group and
                        // row.
                        int gi = g, ii = i;
                        WalkCell(group[i], () => list.NotifyRowTapped(gi, ii, group[ii]));
                    }
                }
            }
            else
            {
                for (int i = 0; i < templated.Count; i++)
                {
                    int index = i;
                    var cell = templated[i];
                    // Without grouping, every row is reported as group 0.
                    WalkCell(cell, () => list.NotifyRowTapped(0, index, cell));
                }
            }
            WalkHeader(list.Footer);
        }

        void WalkCell(Cell cell, Action tapRow)
        {
            // A disabled cell keeps its listing but loses its row tap.
            if (!cell.IsEnabled)
                tapRow = null;
            switch (cell)
            {
                case SwitchCell toggle:
                    Add("switch", $"{toggle.Text} {(toggle.On ? "on" : "off")}", toggle: () => toggle.On = !toggle.On, enabled: cell.IsEnabled);
                    return;
                case EntryCell entry:
                    Add("entry", $"{entry.Label} {entry.Placeholder} = {entry.Text}", type: t => entry.Text = t, enabled: cell.IsEnabled);
                    return;
                case TextCell textCell:
                    // A TextCell shows its text and detail joined by " / ", leaving out whichever
                    // is empty.
                    Add("item", string.Join(" / ", new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t))), tap: tapRow);
                    return;
                case ViewCell viewCell when viewCell.View != null:
                    // A ViewCell is one item labelled with its summary; its view is walked with
                    // text suppressed. Cells of other kinds render nothing.
                    if (!viewCell.View.IsVisible)
                        return;
                    Add("item", Summary(viewCell.View), tap: tapRow);
                    summaryDepth++;
                    Walk(viewCell.View);
                    summaryDepth--;
                    return;
            }
        }

        void WalkItems(ItemsView items)
        {
            WalkHeader((items as StructuredItemsView)?.Header);
            // A null ItemsSource counts as empty, and then the empty view is shown between the
            // header and the footer.
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0)
                WalkHeader(items.EmptyView);
            var grouped = items is GroupableItemsView groupable && groupable.IsGrouped;
            foreach (var entry in source)
            {
                if (grouped)
                {
                    var group = (GroupableItemsView)items;
                    if (group.GroupHeaderTemplate != null)
                        Walk(ItemView(items, group.GroupHeaderTemplate, entry, "header"));
                    // When grouped, each entry of ItemsSource is itself the group's item list,
                    // shown after the group's header.
                    foreach (var item in ((IEnumerable)entry).Cast<object>())
                        WalkItem(items, item);
                }
                else
                {
                    WalkItem(items, entry);
                }
            }
            WalkHeader((items as StructuredItemsView)?.Footer);
        }

        void WalkItem(ItemsView items, object item)
        {
            // Without an ItemTemplate each item is shown as a Label of its ToString.
            var view = items.ItemTemplate == null ? new Label { Text = item?.ToString() } : ItemView(items, items.ItemTemplate, item, "item");
            // An item becomes a selectable target only when selection is on, the item's view has
            // no tap gesture of its own, and the view is visible; a starred label marks an item
            // already selected.
            if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None && !view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && view.IsVisible)
            {
                // Single selection compares the item with Equals; multiple selection asks
                // SelectedItems for it.
                var selected = selectable.SelectionMode == SelectionMode.Single ? Equals(selectable.SelectedItem, item) : selectable.SelectedItems.Contains(item);
                Add("item", (selected ? "*" : "") + Summary(view), tap: () => Select(selectable, item));
                summaryDepth++;
                Walk(view);
                summaryDepth--;
                return;
            }
            Walk(view);
        }

        void WalkHeader(object header)
        {
            // A header that is a View is walked; any other object is shown as one line of its
            // ToString.
            if (header is View view)
                Walk(view);
            else if (header != null)
                Line(header.ToString());
        }

        /// <summary>The view a CollectionView (or CarouselView) shows for an item, made once from its template as the platform makes it.</summary>
        View ItemView(ItemsView items, DataTemplate template, object item, string role)
        {
            var views = itemViews.GetOrCreateValue(items);
            var key = (role, item);
            // A view already made for this role and item is reused, keeping its bindings and
            // state.
            if (views.TryGetValue(key, out var view))
                return view;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, items);
            var content = template.CreateContent();
            view = content as View ?? (content as ViewCell)?.View;
            view.BindingContext = item;
            // The view is bound to its item and added as a logical child of the items view, so it
            // inherits the page's resources and context as a platform-made view would.
            items.AddLogicalChild(view);
            views[key] = view;
            return view;
        }

        static void Select(SelectableItemsView view, object item)
        {
            // Single selection always selects the item; multiple selection toggles its membership.
            if (view.SelectionMode == SelectionMode.Single)
                view.SelectedItem = item;
            else if (view.SelectedItems.Contains(item))
                view.SelectedItems.Remove(item);
            else
                view.SelectedItems.Add(item);
        }

        /// <summary>The text of a tappable view or list row: the texts of what it holds.</summary>
        static string Summary(Element element)
        {
            var parts = new List<string>();
            // The visit stops at the first label, button, entry or image on each branch, and
            // otherwise descends through logical children.
            void Visit(Element e)
            {
                if (e is VisualElement ve && !ve.IsVisible)
                    return;
                // A view that names itself to the screen reader (e.g. a drawn meter) is read by that name.
                if (AutomationProperties.GetIsInAccessibleTree(e) == true && AutomationProperties.GetName(e) != null && !(e is Label))
                {
                    parts.Add(AutomationProperties.GetName(e));
                    return;
                }
                switch (e)
                {
                    case Label label:
                        parts.Add(LabelText(label));
                        return;
                    case Button button:
                        parts.Add(button.Text);
                        return;
                    case Entry entry:
                        // A password entry shows stars; an empty entry shows its placeholder.
                        parts.Add(entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text ?? entry.Placeholder);
                        return;
                    case Image image:
                        parts.Add(AutomationProperties.GetName(image));
                        return;
                }
                foreach (var child in ((IElementController)e).LogicalChildren)
                    Visit(child);
            }
            Visit(element);
            // The parts are trimmed and joined by " / ": for example, a frame holding the labels
            // "Gym" and "Open" reads "Gym / Open". With no text at all, the element's accessible
            // name or its image source is used.
            var summary = string.Join(" / ", parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            return summary.Length > 0 ? summary : AutomationProperties.GetName(element as BindableObject) ?? (element as Image)?.Source?.ToString() ?? "";
        }

        static string LabelText(Label label)
        {
            var value = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            if (value != null && label.TextType == TextType.Html)
                value = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(value, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", ""));
            return value;
        }

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    // Images are named in parentheses by their file, address or font glyph; any
                    // other source gives an empty string.
                    return $"({file.File})";
                case UriImageSource uri:
                    return $"({uri.Uri})";
                case FontImageSource font:
                    return $"({font.Glyph})";
                default:
                    return "";
            }
        }

        static int Choice(IList<string> items, string choice)
        {
            // An exact match wins, then a case-insensitive one: for items Small and Large, "large"
            // gives 1; no match throws.
            var index = items.IndexOf(choice);
            if (index < 0)
                index = items.ToList().FindIndex(i => string.Equals(i, choice, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                throw new ArgumentException($"no choice \"{choice}\"");
            return index;
        }

        /// <summary>
        /// SetValueFromRenderer sets the value the way a renderer reports a user change, so the
        /// element's handlers run as if it were touched.
        /// </summary>
        static void FromUser(BindableObject element, BindableProperty property, object value) =>
            ((IElementController)element).SetValueFromRenderer(property, value);

        /// <summary>What typing does: the field gets the focus, its text becomes `value` (within MaxLength), and the focus leaves.</summary>
        static void Type(InputView input, string value)
        {
            // For example, MaxLength 4 and "123456" give "1234".
            if (input.MaxLength >= 0 && value.Length > input.MaxLength)
                value = value.Substring(0, input.MaxLength);
            // Focus comes before the text and leaves after it, so Focused, TextChanged and
            // Unfocused handlers run in the same order as on the phone.
            SetFocus(input, true);
            FromUser(input, InputView.TextProperty, value);
            SetFocus(input, false);
        }

        /// <summary>The field takes or leaves the focus as a touch gives it (a date picker's dialog opens on focus and closes with the choice).</summary>
        static void SetFocus(VisualElement element, bool focused) =>
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        /// <summary>What picking does: the picker gets the focus (its list opens), the choice is made among the items it then holds, and the focus leaves.</summary>
        static void Pick(Picker picker, string choice)
        {
            SetFocus(picker, true);
            try
            {
                FromUser(picker, Picker.SelectedIndexProperty, Choice(picker.Items, choice));
            }
            finally
            {
                // The focus leaves even when Choice throws for an unknown item.
                SetFocus(picker, false);
            }
        }

        static void Press(VisualElement button)
        {
            switch (button)
            {
                case Button b:
                    // Pressed, Released, then Clicked, in the order a real touch raises them;
                    // Clicked and the button's command come from SendClicked.
                    b.SendPressed();
                    b.SendReleased();
                    b.SendClicked();
                    break;
                case ImageButton ib:
                    ib.SendPressed();
                    ib.SendReleased();
                    ib.SendClicked();
                    break;
            }
        }

        static void Tapped(BindableObject owner, View sender)
        {
            // The recognizers are copied before tapping, and a span's taps report the label
            // holding it as the sender.
            foreach (var gesture in (owner is Span span ? span.GestureRecognizers : ((View)owner).GestureRecognizers).OfType<TapGestureRecognizer>().ToList())
                gesture.SendTapped(sender);
        }

        static void Navigate(WebView web, string url, TimeSpan loading = default)
        {
            var controller = (IWebViewController)web;
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            controller.SendNavigating(navigating);
            if (navigating.Cancel)
                return;
            var navigated = new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success);
            // With the default zero delay Navigated follows at once; with a delay it is raised
            // later on the main thread.
            if (loading == default)
                controller.SendNavigated(navigated);
            else
                Task.Delay(loading).ContinueWith(_ => Device.BeginInvokeOnMainThread(() => controller.SendNavigated(navigated)));
        }

        /// <summary>
        /// Carries out a touch command (tap, type, pick, toggle, go) on the element numbered `number` on the screen as it
        /// is now; answers what went wrong, or null. Call on the main thread.
        /// </summary>
        public string Touch(string verb, int number, string argument)
        {
            // Collect leaves numbering as it was set for the last block rendered, and that state
            // picks which message an out-of-range number gets.
            Collect();
            if (number < 1 || number > targets.Count)
                return numbering ? $"nothing numbered {number} on the screen" : "the screen is busy";
            var target = targets[number - 1];
            switch (verb)
            {
                case "tap" when target.Tap != null:
                    target.Tap();
                    return null;
                // Tapping an entry only focuses it on the phone, so it is accepted and does
                // nothing.
                case "tap" when target.Kind == "entry":
                    return null;
                case "type" when target.Type != null:
                    // A missing argument becomes an empty string.
                    target.Type(argument ?? "");
                    return null;
                case "pick" when target.Pick != null:
                    target.Pick(argument ?? "");
                    return null;
                case "toggle" when target.Toggle != null:
                    target.Toggle();
                    return null;
                case "go" when target.Go != null:
                    target.Go(argument ?? "");
                    return null;
            }
            // Any other verb, or a verb whose action is null because the element is disabled, gets
            // this message; for example, a switch numbered 3 gives: switch 3 does not take "tap".
            return $"{target.Kind} {number} does not take \"{verb}\"";
        }

        /// <summary>
        /// The back button: closes the browser or the dialog on top (as cancel), else the page on top handles it (Forms pops
        /// a navigation page or a modal page). Answers false when nothing took it (the app goes to the background).
        /// </summary>
        public bool Back()
        {
            var browser = HostBrowser.Open;
            if (browser != null)
            {
                browser.Cancel();
                return true;
            }
            // Toasts are skipped here too, so back closes the newest real dialog.
            var top = Dialogs().LastOrDefault(d => !IsToast(d));
            if (top is FormsDialog forms)
            {
                Close(forms, forms.Cancel);
                return true;
            }
            if (top is PendingDialog pending)
            {
                if (pending.Buttons.Count > 0)
                    pending.Answer(pending.Buttons.Count - 1);
                return true;
            }
            if (HostNativeUIService.Overlay != null)
                return true; // the overlay dialog is not cancelable: back does nothing
            var main = app.MainPage;
            if (main == null)
                return false;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                // The modal page gets the first say; when it does not handle the press, it is
                // popped without waiting for the pop to finish.
                if (!modal.SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
                return true;
            }
            return main.SendBackButtonPressed();
        }
    }
}
