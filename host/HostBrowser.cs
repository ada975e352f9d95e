// Stands in for the phone's browser tab (Chrome Custom Tabs) in the universal login: IdentityModel.OidcClient's
// IBrowser. It loads the sign-in service's login page, shows it over the app as a screen block (its heading and
// messages, an entry a form field, the submit button), posts what the user typed to the page's form, and hands
// the address the service sends the browser back to (the app's redirect URL) to the app as a link, as the phone
// does; the app hands it back (Callback) as the BrowserResult.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;

namespace LORVINOR.Host
{
    public class HostBrowser : IBrowser
    {
        public class Field
        {
            public string Name;
            public string Label;
            public bool Secret;
            public bool Hidden;
            public string Value;
        }

        static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });

        TaskCompletionSource<BrowserResult> result;
        string endUrl;
        string formAction;

        /// <summary>The browser showing over the app, if any.</summary>
        public static HostBrowser Open { get; private set; }

        public event EventHandler OnBrowserDisplayed;

        public string Url { get; private set; }
        public List<string> Lines { get; } = new List<string>();
        public List<Field> Fields { get; } = new List<Field>();
        public IEnumerable<Field> VisibleFields => Fields.Where(f => !f.Hidden);
        public string SubmitText { get; private set; }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            result = new TaskCompletionSource<BrowserResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            endUrl = options.EndUrl;
            cancellationToken.Register(Cancel);
            await Load(new HttpRequestMessage(HttpMethod.Get, options.StartUrl));
            if (!result.Task.IsCompleted)
            {
                Open = this;
                OnBrowserDisplayed?.Invoke(this, EventArgs.Empty);
            }
            return await result.Task;
        }

        /// <summary>The submit button: posts the form's fields to its action.</summary>
        public void Submit()
        {
            var form = new FormUrlEncodedContent(Fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value ?? "")));
            _ = Load(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Url), WebUtility.HtmlDecode(formAction ?? ""))) { Content = form });
        }

        /// <summary>The back button or the tab's close button: the user cancelled.</summary>
        public void Cancel() => Finish(new BrowserResult { ResultType = BrowserResultType.UserCancel });

        void Finish(BrowserResult answer)
        {
            if (Open == this)
                Open = null;
            result.TrySetResult(answer);
        }

        /// <summary>Whether the browser goes no further than this address: at the app's redirect URL the tab goes behind
        /// the app and the redirect reaches the app as a link (the phone's intent).</summary>
        protected virtual bool Leaves(string url)
        {
            if (!url.StartsWith(endUrl, StringComparison.OrdinalIgnoreCase))
                return false;
            if (Open == this)
                Open = null;
            HostApp.Current.Link(url);
            return true;
        }

        /// <summary>The redirect the app hands back (on the phone, through ActivityMediator): ends the browser step.</summary>
        public void Callback(string url) => Finish(new BrowserResult { ResultType = BrowserResultType.Success, Response = url });

        /// <summary>Follows redirects until the page to show, or an address the browser leaves at (see Leaves).</summary>
        protected async Task Load(HttpRequestMessage request)
        {
            try
            {
                for (int hops = 0; hops < 10; hops++)
                {
                    var response = await http.SendAsync(request);
                    var target = response.Headers.Location;
                    var location = target == null ? null : target.IsAbsoluteUri ? target.OriginalString : new Uri(request.RequestUri, target).ToString();
                    if (location != null && (int)response.StatusCode >= 300 && (int)response.StatusCode < 400)
                    {
                        if (Leaves(location))
                            return;
                        request = new HttpRequestMessage(HttpMethod.Get, location);
                        continue;
                    }
                    Url = request.RequestUri.ToString();
                    ShowPage(await response.Content.ReadAsStringAsync(), response.IsSuccessStatusCode ? null : $"({(int)response.StatusCode} {response.ReasonPhrase})");
                    return;
                }
            }
            catch (HttpRequestException e)
            {
                Url = request.RequestUri.ToString();
                Lines.Clear();
                Fields.Clear();
                Lines.Add("This site can't be reached: " + e.Message);
                return;
            }
        }

        protected void ShowPage(string html, string status)
        {
            Lines.Clear();
            Fields.Clear();
            if (status != null)
                Lines.Add(status);
            string Text(string s) => WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]+>", "")).Trim();
            string Attribute(string tag, string name) => Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value;
            foreach (Match m in Regex.Matches(html, @"<(h1|h2|p)[^>]*>(.*?)</\1>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                Lines.Add(Text(m.Groups[2].Value));
            formAction = Regex.Match(html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            foreach (Match m in Regex.Matches(html, @"(?:<label[^>]*>([^<]*))?<input([^>]*)>", RegexOptions.IgnoreCase))
            {
                var type = Attribute(m.Groups[2].Value, "type");
                Fields.Add(new Field
                {
                    Name = Attribute(m.Groups[2].Value, "name"),
                    Label = Text(m.Groups[1].Value),
                    Secret = type == "password",
                    Hidden = type == "hidden",
                    Value = WebUtility.HtmlDecode(Attribute(m.Groups[2].Value, "value")),
                });
            }
            SubmitText = Text(Regex.Match(html, @"<button[^>]*>(.*?)</button>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value);
        }
    }
}
