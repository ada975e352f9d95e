/*
 * Hands an activity object to the page and returns a task yielding an object plus a
 * DataModificationMode. Shell query navigation can instead deliver the awaitable through the query
 * property setter, which logs it and stores it in QueryPropertyTCS.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public interface IActivityPage
    {
        Task<(object, DataModificationMode)> ActCoNavigation(object obj);
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(ActCoNavigationTCS), nameof(ActCoNavigationTCS))]
    public partial class ActivityPage : ContentPageBase, IActivityPage
    {
        NotifyTaskCompletion<Task<(object, DataModificationMode)>> ActCoNavigationTCS
        {
            set
            {
                // The as-cast yields null for anything that isn't an ActivityViewModel, so the log
                // then prints "null".
                Console.WriteLine("ActCoNavigationTCS INVOKED WITH OBJECT " + (((object)value as ActivityViewModel)?.Activity?.ToString() ?? "null"));
                QueryPropertyTCS = value;
            }
        }

        protected override ContentPageModel Model => DependencyService.Get<ContentPageModel>();

        public ActivityPage()
        {
            InitializeComponent();
            BindingContext = ViewModel;

            // Which element gets tinted depends on the registered model's type.
            if (DependencyService.Get<ContentPageModel>() is ActCoStandardModel)
                Buffer.BackgroundColor = ColorResource.LightBackground;
            else Header.BackgroundColor = ColorResource.LightPrimaryColor;
        }

        public Task<(object, DataModificationMode)> ActCoNavigation(object obj)
        {
            // A non-Activity argument sets Activity to null, and the returned task completes only
            // when ActCoCompletionSource is completed.
            ViewModel.Activity = obj as Activity;
            return ActCoCompletionSource.Task;
        }
    }
}
