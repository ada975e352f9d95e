using System.Collections;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A flex layout that builds one child per ItemsSource item from ItemTemplate. ItemsSource and
    /// ItemTemplate are declared with new.
    /// </summary>
    public class ExtendedFlexLayout : FlexLayout
    {
        /// <summary>
        /// ItemsSourceProperty
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(propertyName: "ItemsSource", returnType: typeof(IEnumerable), declaringType: typeof(ExtendedFlexLayout), propertyChanged: OnItemsSourceChanged);

        /// <summary>
        /// ItemTemplateProperty
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(propertyName: "ItemTemplate", returnType: typeof(DataTemplate), declaringType: typeof(ExtendedFlexLayout));

        /// <summary>
        /// Gets the items source.
        /// </summary>
        /// <value>The items source.</value>
        public new IEnumerable ItemsSource {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets the item template.
        /// </summary>
        /// <value>The item template.</value>
        public new DataTemplate ItemTemplate {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// On changed items source collection
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldVal">Old value.</param>
        /// <param name="newVal">New value.</param>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            // Children are rebuilt only when the ItemsSource reference changes. Changes inside the
            // collection are not observed, so adding to a bound collection does not add a child.
            var enumerable = newVal as IEnumerable;
            var layout = (ExtendedFlexLayout)bindable;
            //we remove all exists items
            layout.Children.Clear();

            //buid new items
            if (enumerable != null) {
                // ItemTemplate must be set before ItemsSource holds items, because CreateChildView
                // uses it without a null check.
                foreach (var item in enumerable) {
                    layout.Children.Add(layout.CreateChildView(item));
                }
            }
        }

        /// <summary>
        /// Creates the child view.
        /// 
        /// </summary>
        /// <returns>The child view.</returns>
        /// <param name="item">Item.</param>
        private View CreateChildView(object item)
        {
            // The value is stored on the template and applied to the content it creates, so the
            // view created next binds to this item.
            ItemTemplate.SetValue(BindingContextProperty, item);
            return (View)ItemTemplate.CreateContent();
        }

    }
}
