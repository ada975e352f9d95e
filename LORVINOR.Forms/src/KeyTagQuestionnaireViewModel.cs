/*
 * Backs a modal questionnaire screen. Continue records the next time the screen may show, closes
 * the modal, then runs the continuation the caller supplied; Cancel only closes the modal. The
 * static pair IsShowTimeHasCome and SaveShowTime read and write one key-value store entry, so
 * callers can check whether the screen is due and push its next showing out by a configured number
 * of minutes.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    public class KeyTagQuestionnaireViewModel : ViewModelBase
    {
        protected readonly ILocalizationService _localizationService;
        /// <summary>
        /// Awaited only after the modal is popped, so it runs once the questionnaire page is gone.
        /// </summary>
        private readonly Func<Task> _continueAction;

        public const string TimeWhenShowScreenKey = "KeyTagQuestionnaireViewModel_TimeWhenShowScreen";

        public KeyTagQuestionnaireViewModel(ContentPageBase pageBase, Func<Task> continueAction, ILocalizationService localizationService)
            : base(pageBase)
        {
            _continueAction = continueAction;
            _localizationService = localizationService;
        }

        public AvailableCulture CurrentCulture => _localizationService.CurrentCulture;

        public string QuestionnaireText => AppConfiguration.Current.GetLocalized(x => x.Settings.KeyTagQuestionnaireText);

        public ICommand ContinueCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(ContinueHandler, this, true, true, true);
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(CancelHandler, this, true, true, true);
                });
            }
        }

        private async Task ContinueHandler()
        {
            // Saving first starts the delay before the page closes or the continuation runs.
            // SaveShowTime is async void, so this write is not awaited and its exceptions do not
            // reach this handler.
            SaveShowTime();

            await PopPageModalAsync();
            await _continueAction();
        }
        private async Task CancelHandler()
        {
            await PopPageModalAsync();
        }


        //static methods to verify is it time to show screen
        public static bool IsShowTimeHasCome()
        {
            DateTime timeWhenShowScreen = KVPStore.GetValue<DateTime>(TimeWhenShowScreenKey);
            DateTime now = DateTime.Now;

            // Compares in local time; a saved time equal to now already counts as due.
            return timeWhenShowScreen <= now;
        }
        public static async void SaveShowTime()
        {
            int minutesDelay = AppConfiguration.Current.Get(x => x.Settings.KeyTagQuestionnaireExpirationDelay);
            // For example, a delay of 60 stores now plus one hour; a negative delay stores a past
            // time, so the screen is due at once.
            await KVPStore.SetValueAsync(TimeWhenShowScreenKey, DateTime.Now.AddMinutes(minutesDelay));
        }

        //SVG thumel's path
        public virtual string LogoCleanThumb
        {
            get
            {
                // Only Spanish gets the es logo; every other culture uses the en one.
                return _localizationService.CurrentCulture == AvailableCulture.es ?
                        "resource://LORVINOR.Forms.Resources.SvgImages.logo_clean_thumb_es.svg" :
                        "resource://LORVINOR.Forms.Resources.SvgImages.logo_clean_thumb_en.svg";
            }
        }
    }
}
