/*
 * Extends the list cell with flags for transparent selection, filling the parent list's height,
 * and a one-shot HeightInvalidated trigger. When HeightInvalidated turns true, the cell sets it
 * back to false and calls ForceUpdateSize, so a later true starts another resize. Attaching to a
 * parent and setting FillParent both recompute the list height minus header and footer. That value
 * is stored, and it becomes the cell height while FillParent is on. A tap also forces a size
 * update, and when the IsDebug feature is available the cell takes an automation id from its
 * position in the list.
 */
using System;
using Xamarin.Forms;
using static LORVINOR.Core.Dependencies;

namespace LORVINOR.Forms
{
    public class ExtendedViewCell : ViewCell
    {
        /// <summary>
        /// Holds the last height computed by SetFillHeight.
        /// </summary>
        private double fillHeight;
		
        public static readonly BindableProperty SelectionStyleTransparentProperty =
            BindableProperty.CreateAttached("SelectionStyleTransparent", typeof(bool), typeof(ExtendedViewCell), false);

        public static readonly BindableProperty FillParentProperty =
            BindableProperty.CreateAttached("FillParent", typeof(bool), typeof(ExtendedViewCell), false);

        public static readonly BindableProperty HeightInvalidatedProperty =
            BindableProperty.CreateAttached("HeightInvalidated", typeof(bool), typeof(ExtendedViewCell), false);

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "HeightInvalidated")
            {
                if (HeightInvalidated)
                {
                    // Setting it back to false re-enters OnPropertyChanged with false, which does
                    // nothing, and leaves the flag ready to fire again.
                    HeightInvalidated = false;
                    ForceUpdateSize();
                }
            }
        }

        public bool HeightInvalidated
        {
            get => (bool)GetValue(HeightInvalidatedProperty);
            set => SetValue(HeightInvalidatedProperty, value);
        }

        public bool SelectedStyleTransparent
        {
            get => (bool)GetValue(SelectionStyleTransparentProperty);
            set
            {
                SetValue(SelectionStyleTransparentProperty, value);
                OnPropertyChanged("SelectedStyleTransparent");
            }
        }

        public bool FillParent
        {
            get => (bool)GetValue(FillParentProperty);
            set
            {
                SetValue(FillParentProperty, value);
                OnPropertyChanged("FillParent");
                SetFillHeight();
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            SetFillHeight();
            if (FeatureAvailability.IsDebug.IsAvailable) {
                SetAutomationId();
            }
            
        }

        private void SetAutomationId() {
            if (Parent is ListView list) {
                // The index comes from the list's ItemsSource; for item 3 in a list with no
                // AutomationId the id becomes ListView3, and an item not found gives ListView-1.
                var itemIndex = ((list.ItemsSource as System.Collections.IList).IndexOf(BindingContext));
                AutomationId = (list.AutomationId ?? "ListView") + itemIndex.ToString();
            }
        }

        private void SetFillHeight()
        {
            if (Parent is ListView)
            {
                var list = (Parent as ListView);

                var listHeight = (Parent as ListView).Height;
                // Only visual headers and footers take space off; for example, a 600-unit list
                // with an 80-unit header and a 40-unit footer gives 480.
                if (list.Header is VisualElement)
                {
                    var header = list.Header as VisualElement;
                    listHeight -= header.Height;
                }

                if (list.Footer is VisualElement) {
                    listHeight -= (list.Footer as VisualElement).Height;
                }

                fillHeight = listHeight;

                if (FillParent)
                {
                    Height = listHeight;
                }
            }
        }

        protected override void OnTapped()
        {
            base.OnTapped();
            // Resizing after each tap lets the list re-measure a cell whose content may have
            // changed on selection.
            ForceUpdateSize();
        }
    }
}
