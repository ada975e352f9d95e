/*
 * Chooses the list template for a filter group: a group whose FiltersGroupType is Trainer gets
 * TrainerTemplate, and every other group type gets FilterChipsTemplate.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class FilterDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FilterChipsTemplate { get; set; }
        public DataTemplate TrainerTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items must be WorkoutFilterGroupBoxViewModel instances; the direct cast throws for
            // any other type.
            var itemView = (WorkoutFilterGroupBoxViewModel)item;

            return itemView.FiltersGroupType == WorkoutFilterGroupBoxViewModel.GroupType.Trainer ?
                    TrainerTemplate : FilterChipsTemplate;
        }
    }
}
