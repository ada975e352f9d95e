/*
 * Two header controls, a content view and a label, each carry an Expanded flag so that bindings,
 * styles or triggers can react to a group's open state. Expanded defaults to false and has no
 * change callback, so setting it runs no code in these classes.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ExpandableGroupHeaderContentView : ExtendedContentView
    {
        public static readonly BindableProperty ExpandedProperty = BindableProperty.Create(
              "Expanded", typeof(bool), typeof(ExpandableGroupHeaderContentView), false, BindingMode.OneWay);

        public bool Expanded
        {
            get { return (bool)GetValue(ExpandedProperty); }
            set { SetValue(ExpandedProperty, value); }
        }
    }

    public class ExpandableGroupHeaderLabel : ExtendedLabel
    {
        public static readonly BindableProperty ExpandedProperty = BindableProperty.Create(
           "Expanded", typeof(bool), typeof(ExpandableGroupHeaderLabel), false, BindingMode.OneWay);

        public bool Expanded
        {
            get { return (bool)GetValue(ExpandedProperty); }
            set { SetValue(ExpandedProperty, value); }
        }
    }
}
