using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms {
    /// <summary>
    /// Label that rewrites its Text into the TextCase casing and reports each rewrite as an
    /// analytics event.
    /// </summary>
    public class ExtendedLabel : Label {
        public static readonly BindableProperty TextCaseProperty = BindableProperty.Create("TextCase", typeof(Casing), typeof(ExtendedLabel), Casing.None, propertyChanged: null);

        public static readonly BindableProperty AdjustsFontSizeToFitWidthProperty = BindableProperty.CreateAttached(
                "AdjustsFontSizeToFitWidth", typeof(bool), typeof(ExtendedLabel), false, defaultValueCreator: null);

        public static readonly BindableProperty AutoSizeMinFontSizeProperty = BindableProperty.Create(
                "AutoSizeMinFontSize", typeof(int), typeof(ExtendedLabel), DefaultAutoSizeMinFontSize, propertyChanged: null);

        public ExtendedLabel() {
        }

        public bool AdjustsFontSizeToFitWidth {
            get => (bool)GetValue(AdjustsFontSizeToFitWidthProperty);
            set => SetValue(AdjustsFontSizeToFitWidthProperty, value);
        }

        public int AutoSizeMinFontSize {
            get => (int)GetValue(AutoSizeMinFontSizeProperty);
            set => SetValue(AutoSizeMinFontSizeProperty, value);
        }

        public Casing TextCase {
            get => (Casing)GetValue(TextCaseProperty);
            set => SetValue(TextCaseProperty, value);
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            // Setting Text in ApplyAndLogAutoCasing re-enters here, but the cased text then equals
            // Text, so the recursion stops after one pass.
            if ((propertyName == "Text") || (propertyName == "TextCase")) {
                // In case we built our label out of placeholder text (maybe it's overkill since text for label
                // doesn't default to empty string -- but we're not taking any chances)
                if ((originalText == null) || ((propertyName == "Text") && (TextCase == Casing.None)) || (!originalText.Equals(Text, StringComparison.InvariantCultureIgnoreCase))) {
                    originalText = Text;
                }

                var casedText = ToCase(originalText);
                // Null Text is never recased.
                if ((Text != null) && (!Text.Equals(casedText, StringComparison.InvariantCulture))) {
                    ApplyAndLogAutoCasing(casedText);
                }
            }
        }

        private string ToCase(string value) {
            string result = value;

            if (value == null) {
                return result;
            }

            // Lowered first because ToTitleCase leaves all-uppercase words as they are: "HELLO
            // wORLD" becomes "Hello World".
            if (TextCase == Casing.TitleCase) {
                var ci = CultureInfo.InvariantCulture;
                result = ci.TextInfo.ToTitleCase(value.ToLower());
            } else if (TextCase == Casing.SentenceCase) {
                // Lowered first so the regex's [a-z] can match; "hi. how are you" becomes "Hi. How
                // are you".
                result = sentenceCaseRegex.Replace(value.ToLower(), s => s.Value.ToUpper());
            } else if (TextCase == Casing.UpperCase) {
                result = value.ToUpper();
            } else if (TextCase == Casing.LowerCase) {
                result = value.ToLower();
            }

            return result;
        }

        private void ApplyAndLogAutoCasing(string casedText) {
            // Only the first rewrite before the posted callback runs records OldText and the stack
            // trace; later rewrites only update NewText, so a burst gives one event.
            if (currentCasingInfo == null) {
                currentCasingInfo = new PotentialAutoCasingInfo { OldText = Text, NewText = casedText, StackTrace = System.Environment.StackTrace };
            } else {
                currentCasingInfo.NewText = casedText;
            }

            Text = casedText;

            // Smells odd, but the Text property is cased on the main thread.
            // Setting the Text property itself must be on main thread, also. We can't just throw off an async thread to log stuff.
            // That was causing odd exceptions "Collection was Modified" and others.
            // This was seen when typing into the fields. Preventing the logging from occurring by using a generic sync callback
            // is harmless, solves the issue, gets the logging that we wanted and doesn't require making a ton of other changes to
            // field handlers (eeew!)
            SynchronizationContext.Current?.Post(o => {
                if (currentCasingInfo == null) {
                    return;
                }

                // No event when the text was cased back to what it started as.
                if (!currentCasingInfo.OldText.Equals(currentCasingInfo.NewText, StringComparison.InvariantCulture)) {
                    var analyticsProperties = new AnalyticsProperties();
                    analyticsProperties.AddOrUpdate(Analytics.PropertyKeys.OriginalText, currentCasingInfo.OldText ?? "");
                    analyticsProperties.AddOrUpdate(Analytics.PropertyKeys.CasingType, this.TextCase.ToString());

                    // If there's a BindingContext, the page is something like RaffleDetailPage that is not the same as the class in which this object exists,
                    // which is called a "View." So we just want the name of the BindingContext class
                    // Otherwise, we have to parse the stacktrace to determine the View/Page class
                    if (BindingContext != null) {
                        analyticsProperties.AddOrUpdate(Analytics.PropertyKeys.Context, "BindingContext: " + BindingContext.GetType().Name);
                    } else {
                        try {
                            // Frames from this label and ScalingLabel are skipped; First throws
                            // when no frame matches, and the event is then sent without a Context.
                            var firstPageViewString = currentCasingInfo.StackTrace.Split(new string[] { "\n", "\\n" }, StringSplitOptions.None).Where(s => s.Contains("LORVINOR.Forms.") && !s.Contains("LORVINOR.Forms.ExtendedLabel") && !s.Contains("LORVINOR.Forms.ScalingLabel")).First();
                            var pageClassStart = firstPageViewString.IndexOf("LORVINOR.Forms.");
                            var pageClassEnd = firstPageViewString.IndexOf(".", pageClassStart + "LORVINOR.Forms.".Length);
                            var pageClass = firstPageViewString.Substring(pageClassStart, pageClassEnd - pageClassStart);
                            analyticsProperties.AddOrUpdate(Analytics.PropertyKeys.Context, "View/Page: " + pageClass);
                        } catch (Exception e) {
                            Logger.Current.Error(e, "Unable to find context for AutoCasing event");
                        }
                    }

                    Analytics.Current.TrackEvent(Analytics.EventKeys.AutoCasingApplied, analyticsProperties);
                }
                // Cleared so the next rewrite starts a fresh record.
                currentCasingInfo = null;
            }, null);
        }

        private class PotentialAutoCasingInfo {
            public string OldText { get; set; }
            public string NewText { get; set; }
            public string StackTrace { get; set; }
        }

        public enum Casing {
            TitleCase, SentenceCase, UpperCase, LowerCase, None
        }

        private PotentialAutoCasingInfo currentCasingInfo;

        private const int DefaultAutoSizeMinFontSize = 12;

        /// <summary>
        /// Matches the first letter after leading whitespace, or the character after ., ?, ! or :
        /// plus whitespace; the whole match is uppercased.
        /// </summary>
        private Regex sentenceCaseRegex = new Regex(@"(^\s*[a-z])|[\.\?\!:]\s+(.)", RegexOptions.ExplicitCapture);

        private string originalText = string.Empty;
    }
}
