using System;
using System.Collections.Generic;
using Xamarin.Forms;

using LORVINOR.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Handles returning a UI element when data provided is a ViewModel.
    /// </summary>
    public class ViewModelToDataTemplateMapping : DataTemplateSelector
    {
        /// <summary>
        /// Creates a new instance that maps ViewModels to UIElements.
        /// </summary>
        /// <param name="templateMappings">Key-value pairs that apply certain UIElements (values) to ViewModels (keys)</param>
        public ViewModelToDataTemplateMapping(Dictionary<Type, DataTemplate> templateMappings)
        {
            // A null or empty mapping fails the assertion when the selector is constructed.
            PFAssert.IsTrue(templateMappings != null && templateMappings.Count > 0, "Template mappings cannot be null or empty!");

            this.TemplateMappings = templateMappings;
        }

        /// <summary>
        /// Maps between classes and data templates.
        /// </summary>
        public Dictionary<Type, DataTemplate> TemplateMappings { get; private set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The lookup uses the exact runtime type, so a subclass of a mapped view model does
            // not match. A null item throws here.
            if (TemplateMappings.ContainsKey(item.GetType()))
            {
                return TemplateMappings[item.GetType()];
            }

            PFAssert.Fail("No template found for provided viewmodel type.");

            // Reached only after the assertion failure; it returns the shared error template
            // instead of null.
            return ResourceHelper.Get<DataTemplate>(ResourceKeys.Global_Templates_ViewModelToDataTemplateMapping_Error_Fallback);
        }
    }
}
