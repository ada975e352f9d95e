/*
 * Copies the validatable objects in a text-validation payload onto the page's ActivityViewModel,
 * choosing the target property from each entry's ObjectIndex. An event aggregator is resolved from
 * the bootstrapper when the page is constructed.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class NewActivityPage : ContentPageBase
    {
        private IEventAggregator eventAggregator =
             Bootstrapper.Resolve<IEventAggregator>();

        private void TextValidationEvent_Handle(TextValidationEventPayload handle)
        {
            // A null or empty list leaves the view model unchanged.
            if (handle.ListValidatableObjectMapper != null && handle.ListValidatableObjectMapper.Count > 0)
            {
                foreach (ValidatableObjectMapper validatableObject in handle.ListValidatableObjectMapper)
                {
                    // Indexes other than 0 and 1 are ignored, and a repeated index lets the later
                    // entry win.
                    switch (validatableObject.ObjectIndex)
                    {
                        case 0:
                            ((ActivityViewModel)BindingContext).ValidatableCalories = validatableObject.ValidatableObject;
                            break;
                        case 1:
                            ((ActivityViewModel)BindingContext).ValidatableDuration = validatableObject.ValidatableObject;
                            break;
                    }
                }
            }
        }
    }
}
