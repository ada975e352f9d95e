/*
 * Makes a label's HeightRequest follow its text. Each time the label's width changes to a positive
 * value, the behavior measures the label at that width with unlimited height and sets
 * HeightRequest to the minimum measured height. The handler is subscribed on attach and removed on
 * detach.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace LORVINOR.Forms.Behaviors
{
	public class LabelHeightCalculationBehavior : Behavior<Label>
    {
        private Label attachedLabel;

        protected override void OnAttachedTo(Label bindable)
        {
            base.OnAttachedTo(bindable);

            attachedLabel = bindable;
            attachedLabel.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.WidthProperty.PropertyName)
            {
                var label = (Label)sender;
                if (label.Width > 0)
                {
                    label.HeightRequest = label.Measure(label.Width, -1).Minimum.Height;
                }
            }
        }

        protected override void OnDetachingFrom(Label bindable)
        {
            base.OnDetachingFrom(bindable);
            attachedLabel.PropertyChanged -= OnPropertyChanged;
            attachedLabel = null;
        }
    }
}
