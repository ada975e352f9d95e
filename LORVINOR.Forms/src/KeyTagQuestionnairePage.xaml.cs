/*
 * Builds a questionnaire page bound to a view model that receives the page, the continue callback
 * and a localization service, then shows a transparent navigation bar and localized title.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyTagQuestionnairePage : ContentPageBase
    {
        public KeyTagQuestionnairePage(Func<Task> continueAction)
		{
            // The binding context is set before InitializeComponent, so XAML bindings already have
            // it when the markup loads.
            BindingContext = new KeyTagQuestionnaireViewModel(this, continueAction, Dependencies.Get<ILocalizationService>());
            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;

            Title = LORVINOR.Forms.Resources.Strings.WellnessCheck;
		}
    }
}
