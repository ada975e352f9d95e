// Stands in for the phone running the app: the activity's life (LoadApplication, start, sleep and resume, links
// handed to the app), the pages' appearing and disappearing as the screen shows them, their web views loading, and the user's commands,
// one a line, each followed by the app's queued work and the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.Host
{
    public class HostApp
    {
        /// <summary>How long the main thread must have been idle before the screen is shown: after a command, and after `wait`.</summary>
        public static TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
        public static TimeSpan WaitQuiet = TimeSpan.FromSeconds(2);
        public static TimeSpan Limit = TimeSpan.FromSeconds(20);
        public static TimeSpan WaitLimit = TimeSpan.FromSeconds(60);

        readonly Action<string> openLink;
        List<Page> shownPages = new List<Page>();
        readonly System.Runtime.CompilerServices.ConditionalWeakTable<WebView, string> loadedWebViews = new System.Runtime.CompilerServices.ConditionalWeakTable<WebView, string>();
        bool started;
        bool background;

        HostApp(Action<string> openLink)
        {
            this.openLink = openLink;
        }

        public static HostApp Current { get; private set; }

        public HostMainThread MainThread { get; } = new HostMainThread();

        public Application App { get; private set; }

        public Screen Screen { get; private set; }

        public bool HasQuit { get; private set; }

        /// <summary>
        /// The activity's start: on a new main thread, registers the services, initialises Forms on this machine's
        /// platform, creates the app and loads it (LoadApplication: the screen follows its pages), then starts it.
        /// openLink hands a link to the app as the activity does with an intent's URI.
        /// </summary>
        public static HostApp Start(Action registerServices, Func<Application> createApp, Action<string> openLink)
        {
            Current?.MainThread.Stop();
            var host = new HostApp(openLink);
            Current = host;
            // A new start of the app shows no overlay (a previous run's stays with that run).
            HostNativeUIService.Overlay = null;
            host.MainThread.Invoke(() =>
            {
                registerServices();
                Device.SetFlags(new[] { "Shapes_Experimental", "Brush_Experimental" });
                HostForms.Init(host.MainThread);
                host.App = createApp();
                // As the phone's platform on each new main page (SetPage): a fresh modal stack; modals over the old page go with it.
                host.App.NavigationProxy.Inner = new PlatformNavigation();
                host.App.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        host.App.NavigationProxy.Inner = new PlatformNavigation();
                };
                host.Screen = new Screen(host.App);
                host.MainThread.AfterWork = host.FollowPages;
                host.App.SendStart();
                host.started = true;
                host.FollowPages();
            });
            return host;
        }

        /// <summary>The screen as it is now (without waiting for the app).</summary>
        public string ScreenText() => MainThread.Invoke(() => Screen.Render());

        /// <summary>Runs one command line (tap N, type N text, pick N choice, toggle N, back, link URL, go N URL, wait, screen, quit),
        /// lets the app's work settle, and answers the screen as text (after a line saying what went wrong, if anything did).</summary>
        public string Run(string line)
        {
            var parts = (line ?? "").Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return "";
            var verb = parts[0].ToLowerInvariant();
            string message = null;
            try
            {
                if (background && verb != "quit" && verb != "link" && verb != "wait")
                {
                    // The phone shows its home screen: the user opens the app again.
                    background = false;
                    MainThread.Invoke(() => App.SendResume());
                    verb = "screen";
                    message = "(the app is back on the screen)";
                }
                switch (verb)
                {
                    case "screen":
                        break;
                    case "wait":
                        MainThread.TickTimers();
                        break;
                    case "quit":
                        Quit();
                        return "";
                    case "back":
                        if (!MainThread.Invoke(() => Screen.Back()))
                        {
                            MainThread.Invoke(() => App.SendSleep());
                            background = true;
                            message = "(the app is in the background)";
                        }
                        break;
                    case "link":
                        if (parts.Length < 2)
                            return "link needs a URL\n";
                        Link(line.Trim().Substring(parts[0].Length).Trim());
                        break;
                    case "tap":
                    case "type":
                    case "pick":
                    case "toggle":
                    case "go":
                        if (parts.Length < 2 || !int.TryParse(parts[1], out var number))
                            return $"{verb} needs the number of an element\n";
                        message = MainThread.Invoke(() => Screen.Touch(verb, number, parts.Length > 2 ? parts[2] : null)) ?? message;
                        break;
                    default:
                        return "commands: tap N, type N text, pick N choice, toggle N, back, link URL, go N URL, wait, screen, quit\n";
                }
            }
            catch (Exception e)
            {
                lock (MainThread.Errors)
                    MainThread.Errors.Add(e);
                message = "[crash] " + e.GetBaseException().Message;
                Console.Error.WriteLine("[crash] " + e);
            }
            Settle(verb == "wait");
            return (message == null ? "" : message + "\n") + (background ? "" : ScreenText());
        }

        /// <summary>A link opened on the phone: the user had left the app; the intent reaches it, then it comes back.</summary>
        internal void Link(string url)
        {
            if (!background)
                MainThread.Invoke(() => App.SendSleep());
            MainThread.Invoke(() => openLink(url));
            background = false;
            MainThread.Invoke(() => App.SendResume());
        }

        /// <summary>Waits until the app's work is done: the main thread idle, no loading overlay showing.</summary>
        public void Settle(bool longer = false)
        {
            var clock = Stopwatch.StartNew();
            var limit = longer ? WaitLimit : Limit;
            do
            {
                MainThread.WaitUntilQuiet(longer ? WaitQuiet : Quiet, limit - clock.Elapsed);
            }
            while (clock.Elapsed < limit && MainThread.Invoke(() => Screen.IsLoading));
        }

        /// <summary>The user closes the app: it goes to sleep (saving its properties) and stops.</summary>
        public void Quit()
        {
            if (HasQuit)
                return;
            HasQuit = true;
            if (!background)
            {
                var sleep = MainThread.Invoke(() => App.SendSleepAsync());
                sleep.Wait(Limit);
                Settle();
            }
            MainThread.Stop();
        }

        /// <summary>Sends Disappearing to the pages that left the screen and Appearing to those that came on it, as the platform does.</summary>
        void FollowPages()
        {
            if (!started || background)
                return;
            for (int i = 0; i < 10; i++)
            {
                var pages = Screen.VisiblePages(App);
                if (pages.SequenceEqual(shownPages))
                {
                    foreach (var page in pages)
                        LoadWebViews(page);
                    return;
                }
                var old = shownPages;
                shownPages = pages;
                foreach (var page in Enumerable.Reverse(old).Where(p => !pages.Contains(p)))
                    page.SendDisappearing();
                foreach (var page in pages.Where(p => !old.Contains(p)))
                {
                    // As a renderer does once the page is on the screen: what the page kept waiting (its alerts) goes on.
                    page.IsPlatformEnabled = true;
                    if (page is TabbedPage tabs)
                        Screen.TabBarHidden(tabs);
                    page.SendAppearing();
                }
            }
        }

        /// <summary>The modal pages over one main page, as the phone's platform keeps them (its navigation model).</summary>
        class PlatformNavigation : INavigation
        {
            readonly List<Page> modals = new List<Page>();

            public IReadOnlyList<Page> ModalStack => modals.ToList();
            public IReadOnlyList<Page> NavigationStack => new List<Page>();
            public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);
            public Task PushModalAsync(Page modal, bool animated)
            {
                modals.Add(modal);
                return Task.CompletedTask;
            }
            public Task<Page> PopModalAsync() => PopModalAsync(true);
            public Task<Page> PopModalAsync(bool animated)
            {
                var modal = modals.Last();
                modals.Remove(modal);
                return Task.FromResult(modal);
            }
            public Task PushAsync(Page page) => throw new InvalidOperationException("PushAsync is not supported globally, please use a NavigationPage.");
            public Task PushAsync(Page page, bool animated) => PushAsync(page);
            public Task<Page> PopAsync() => throw new InvalidOperationException("PopAsync is not supported globally, please use a NavigationPage.");
            public Task<Page> PopAsync(bool animated) => PopAsync();
            public Task PopToRootAsync() => throw new InvalidOperationException("PopToRootAsync is not supported globally, please use a NavigationPage.");
            public Task PopToRootAsync(bool animated) => PopToRootAsync();
            public void InsertPageBefore(Page page, Page before) => throw new InvalidOperationException("InsertPageBefore is not supported globally, please use a NavigationPage.");
            public void RemovePage(Page page) => throw new InvalidOperationException("RemovePage is not supported globally, please use a NavigationPage.");
        }

        /// <summary>
        /// As a web view's renderer does once it is on a shown page: it loads its address, telling the page (Navigating;
        /// then, unless the page cancelled, Navigated once the page has loaded, a second later: `wait` lets it finish).
        /// The host fetches nothing; `go N URL` follows a link inside the page.
        /// </summary>
        void LoadWebViews(Element element)
        {
            if (element is WebView web)
            {
                var url = (web.Source as UrlWebViewSource)?.Url;
                if (url != null && (!loadedWebViews.TryGetValue(web, out var loaded) || loaded != url))
                {
                    loadedWebViews.AddOrUpdate(web, url);
                    var controller = (IWebViewController)web;
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
                    controller.SendNavigating(navigating);
                    if (!navigating.Cancel)
                        Task.Delay(TimeSpan.FromSeconds(1)).ContinueWith(_ => Device.BeginInvokeOnMainThread(() =>
                            controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success))));
                }
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                LoadWebViews(child);
        }

        /// <summary>The console: reads commands (typed, or piped from a file) and prints the screen after each.</summary>
        public void RunConsole(TextReader input, TextWriter output)
        {
            var first = ScreenText();
            output.WriteLine(first);
            var settled = Run("screen");
            if (settled != first)
                output.WriteLine(settled);
            string line;
            while (!HasQuit && (line = input.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;
                if (Console.IsInputRedirected)
                    output.WriteLine("> " + line.Trim());
                output.WriteLine(Run(line));
            }
            Quit();
        }
    }
}
