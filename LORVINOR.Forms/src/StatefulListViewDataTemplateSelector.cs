/*
 * Chooses the row template from the associated behavior's current State rather than from the item
 * being shown, so every row in a given state uses the same template. When the behavior has no
 * template for that state, it reports the gap through PFAssert.Fail. It then returns a fallback
 * DataTemplate looked up by resource key through ResourceHelper.
 */
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class StatefulListViewDataTemplateSelector : DataTemplateSelector
    {
        StatefulListViewBehavior? associatedBehavior;

        public StatefulListViewDataTemplateSelector(StatefulListViewBehavior behavior)
        {
            this.associatedBehavior = behavior;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (this.associatedBehavior != null)
            {
                switch (this.associatedBehavior.State)
                {
                    case ListViewState.Default:
                        return this.associatedBehavior.DefaultTemplate ?? GetFallbackTemplateForState(this.associatedBehavior.State);
                    case ListViewState.Loading:
                        return this.associatedBehavior.LoadingTemplate ?? GetFallbackTemplateForState(this.associatedBehavior.State);
                    case ListViewState.Empty:
                        return this.associatedBehavior.EmptyTemplate ?? GetFallbackTemplateForState(this.associatedBehavior.State);
                    case ListViewState.NoSearchResults:
                        return this.associatedBehavior.NoSearchResultsTemplate ?? GetFallbackTemplateForState(this.associatedBehavior.State);
                    case ListViewState.Error:
                        return this.associatedBehavior.ErrorTemplate ?? GetFallbackTemplateForState(this.associatedBehavior.State);
                    default:
                        break;
                }
            }

            // Reached only when there is no behavior or when State is outside the five handled
            // values; the loading fallback is used in that case.
            return GetFallbackTemplateForState(ListViewState.Loading);
        }

        /// <summary>
        /// Maps each state to its own fallback resource; Default and any other value fall through
        /// to the default fallback. The assertion runs each time a template is selected without a
        /// configured one.
        /// </summary>
        DataTemplate GetFallbackTemplateForState(ListViewState state)
        {
            PFAssert.Fail($"No template provided for '{state}' state. Using fallback template.");
            switch (state)
            {
                case ListViewState.Loading:
                    return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_StatefulListView_Loading_Fallback);
                case ListViewState.Error:
                    return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_StatefulListView_Error_Fallback);
                case ListViewState.Empty:
                    return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_StatefulListView_Empty_Fallback);
                case ListViewState.NoSearchResults:
                    return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_StatefulListView_NoSearchResults_Fallback);
                default:
                    return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_StatefulListView_Default_Fallback);
            }
        }
    }
}
