using LORVINOR.ContextMenu;
using LORVINOR.CoreBusiness.Objects;
using LORVINOR.Resources;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class NewActivityPage : ContentPageBase
    {
        private IEventAggregator eventAggregator =
             Bootstrapper.Resolve<IEventAggregator>();
        #region ToolbarEditVisible props
        public static readonly BindableProperty ToolbarEditVisibleProperty = BindableProperty.Create(
            propertyName: "ToolbarEditVisible",
            propertyChanged: ToolbarEditVisibleChanged,
          returnType: typeof(bool),
          declaringType: typeof(NewActivityPage),
          defaultValue: null,
          defaultBindingMode: BindingMode.OneWay);


        private static void ToolbarEditVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var activityPage = bindable as NewActivityPage;
            // Only a change to true acts here; setting the property to false never removes an
            // item.
            if (activityPage != null && (bool)newValue == true)
            {
                // The Edit item is inserted only when the toolbar holds exactly one item whose
                // text is Edit; any other toolbar state leaves it unchanged.
                if (activityPage.ThisPage.ToolbarItems.Count == 1 &&
                    activityPage.ThisPage.ToolbarItems[0].Text == AppResources.Edit)
                {
                    //add edit ToolbarItems
                    var editItem = new ToolbarItem
                    {
                        Text = AppResources.Edit,
                        Command = ((ActivityViewModel)activityPage.BindingContext).ToolbarEditCommand
                    };
                    // Index 0 places the new item before the existing one.
                    activityPage.ThisPage.ToolbarItems.Insert(0, editItem);
                }
            }
        }
        #endregion
        public NewActivityPage()
        {
            InitializeComponent();
            // On Android the page's own header and navigation bar are hidden, and the scroll view
            // expands into the freed space.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                _scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
                Header.IsVisible = false;
                NavigationPage.SetHasNavigationBar(this, false);
            }

            eventAggregator.GetEvent<TextValidationEvent>().Unsubscribe(handle => this.TextValidationEvent_Handle(handle));
            eventAggregator.GetEvent<TextValidationEvent>().Subscribe(handle => this.TextValidationEvent_Handle(handle));
        }

        private void TextValidationEvent_Handle(TextValidationEventPayload handle)
        {
            // A null or empty mapper list changes nothing.
            if (handle.ListValidatableObjectMapper != null && handle.ListValidatableObjectMapper.Count > 0)
            {
                foreach (ValidatableObjectMapper validatableObject in handle.ListValidatableObjectMapper)
                {
                    // Index 0 maps to calories and 1 to duration; other indexes are ignored.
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
