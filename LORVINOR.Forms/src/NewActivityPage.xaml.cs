/*
 * Shows an activity page whose binding context is an ActivityViewModel, built either around an
 * existing TrackedActivity or around a Sport plus a save callback. Both constructors chain to the
 * parameterless one first, so the UI and the edit toolbar item exist before the view model is
 * assigned. The edit item is added or removed through the ToolbarEditVisible property, which is
 * bound to the view model's property of the same name. Appearing and disappearing toggle the view
 * model's SuspendEdits flag, and analytics gain sport, routine and activity-name values.
 */
using System;
using System.Collections.Generic;
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Forms;
using LORVINOR.Utilities;
using Device = Xamarin.Forms.Device;

namespace LORVINOR.Forms
{
    public partial class NewActivityPage : ContentPageBase
    {
        private ActivityViewModel _viewModel;
        private Sport _sport;

        private readonly ToolbarItem _toolbarEditItem;
        #region ToolbarEditVisible props
        public static readonly BindableProperty ToolbarEditVisibleProperty = BindableProperty.Create(
            propertyName: "ToolbarEditVisible",
            propertyChanged: ToolbarEditVisibleChanged,
          returnType: typeof(bool),
          declaringType: typeof(NewActivityPage),
          defaultValue: null,
          defaultBindingMode: BindingMode.OneWay);


        #endregion
        public bool ToolbarEditVisible
        {
            get => (bool) GetValue(ToolbarEditVisibleProperty);

            set
            {
                SetValue(ToolbarEditVisibleProperty, value);
            }
        }

        /// <summary>
        /// Runs on every change of the bindable property; a bindable that is not this page type is
        /// ignored.
        /// </summary>
        private static void ToolbarEditVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var page = bindable as NewActivityPage;
            page?.UpdateToolbarEditItem((bool) newValue);
        }

        /// <summary>
        /// The item is added to or removed from ToolbarItems rather than hidden.
        /// </summary>
        private void UpdateToolbarEditItem(bool visible)
        {
            if (visible)
                this.ToolbarItems.Add(_toolbarEditItem);
            else
                this.ToolbarItems.Remove(_toolbarEditItem);
        }

        /// <summary>
        /// Only this constructor wires the edit item's command, so the item acts only for an
        /// existing activity.
        /// </summary>
        public NewActivityPage(TrackedActivity activity) : this()
        {
            BindingContext = _viewModel = new ActivityViewModel(this, Dependencies.UserManager,
                Dependencies.GALDALINServices, AppConfiguration.Current,
                Dependencies.Get<IActivityResourceService>(), true, activity);
            _toolbarEditItem.Command = _viewModel.MakeEditableCommand;
        }

        public NewActivityPage(Sport sport, Action<int,string> activitySaveCallback): this()
        {
            // The sport is kept so analytics can report its id even without an activity.
            _sport = sport;
            BindingContext = _viewModel = new ActivityViewModel(this, Dependencies.UserManager,
                Dependencies.GALDALINServices, AppConfiguration.Current,
                Dependencies.Get<IActivityResourceService>(), sport, activitySaveCallback);
        }

        public NewActivityPage():base()
        {
            InitializeComponent();
            NavigationBarBGColor = Color.Transparent;

            // Created before the chained constructors set BindingContext, so the binding's change
            // callback finds the item in place.
            _toolbarEditItem = new ToolbarItem { Text = Strings.EditTitle };
            SetBinding(ToolbarEditVisibleProperty, nameof(ToolbarEditVisible));
        }

        void Entry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Finds the focused view's vertical position inside the scroll view and scrolls
                // there with animation; the scroll task is not awaited.
                double y = (e.VisualElement as View).GetYInLayout(_scrollView);
                _scrollView.ScrollToAsync(0, y, true);
            }
        }

        async void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // The keyboard-hiding call runs on a thread-pool task, and the handler awaits it.
                await System.Threading.Tasks.Task.Run(() => Dependencies.KeyboardHelperService.ForceHideKeyboard());
            }
        }

        protected override void OnAppearing()
        {
            // Edits are allowed only while the page is on screen; OnDisappearing turns them off
            // again.
            _viewModel.SuspendEdits = false;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _viewModel.SuspendEdits = true;
            base.OnDisappearing();
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            AnalyticsProperties properties = base.GetAnalyticsProperties();
            // Each null-conditional chain yields null when the view model, activity or sport is
            // absent.
            properties.AddOrUpdate(Analytics.PropertyKeys.SportId, _viewModel?.Activity?.Sport?.SportID);
            properties.AddOrUpdate(Analytics.PropertyKeys.SportId, _sport?.SportID);
            properties.AddOrUpdate(Analytics.PropertyKeys.RoutineId, _viewModel?.Activity?.Routine?.GaldalinWorkoutId);
            properties.AddOrUpdate(Analytics.PropertyKeys.ActivityName, _viewModel?.ActivityType);
            return properties;
        }
    }
}
