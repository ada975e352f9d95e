/*
 * Models one selectable workout video tag with two flags. IsVisibleSelected is what the UI shows
 * and toggles, and IsSelected is the committed choice. Apply commits the shown state and Reset
 * restores it, so a batch of toggles can be confirmed or cancelled. With a null attribute, the
 * title, priority and attribute keep their defaults.
 */
using System;
using System.Windows.Input;
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class WorkoutVideoTagViewModel : ViewModelBase
    {
        bool isSelected;
        bool isVisibleSelected;
        
        public WorkoutVideoTagViewModel(ContentPageBase page, ExerciseVideoAttribute attribute) : base(page)
        {
            if(attribute != null)
            {
                this.Title = attribute.Name;
                this.Priority = attribute.Priority;
                this.Attribute = attribute;
            }
        }

        public int Priority { get; set; }

        /// <summary>
        /// With no attribute the enum's default value is returned instead of throwing.
        /// </summary>
        public ExerciseVideoAttribute.CategoryTypes CategoryType => Attribute == null ? default(ExerciseVideoAttribute.CategoryTypes) : Attribute.CategoryType;

        public ExerciseVideoAttribute Attribute { get; private set; }

        /// <summary>
        /// A new Command is created on each read of this property.
        /// </summary>
        public ICommand ToggleCommand => new Command(ToggleHandler);

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                SetProperty(ref this.isSelected, value, nameof(IsSelected));
            }
        }

        public bool IsVisibleSelected
        {
            get { return this.isVisibleSelected; }
            set
            {
                SetProperty(ref this.isVisibleSelected, value, nameof(IsVisibleSelected));
            }
        }

        public void Apply()
        {
            IsSelected = IsVisibleSelected;
        }

        public void Reset()
        {
            IsVisibleSelected = IsSelected;
        }

        private void ToggleHandler()
        {
            IsVisibleSelected = !IsVisibleSelected;
        }
    }
}
