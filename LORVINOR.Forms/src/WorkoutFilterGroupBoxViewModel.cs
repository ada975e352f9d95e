/*
 * Holds the bindable state of one filter group: its title, its group type, the expanded, scrolled
 * and content-visible flags, and the arrow icon. Each setter raises PropertyChanged only when the
 * value really changes. The group's chips live in FilterItems, and the Add overloads stamp each
 * chip with this group's FiltersGroupType. ExpandCollapseFilterBox stores the animation flag and
 * raises ExpandEventHandler. The subscribed view reacts by flipping IsExpanded and setting
 * ArrowImage and IsContentVisible itself.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
    public class WorkoutFilterGroupBoxViewModel : BindableObject
    {
        public enum GroupType
        {
            Target,
            Equipment,
            WorkoutType,
            FitnessLevel,
            Time,
            Trainer,
            WorkoutExperience
        }

        private GroupType _filtersGroupType;
        private string _title;
        private bool _animation;
        private bool _isExpanded;
        private bool _isScrolled;
        private bool _isContentVisible;
        /// <summary>
        /// Starts as the down arrow, which matches the collapsed starting state where IsExpanded is
        /// false.
        /// </summary>
        private ImageSource _arrowImage = "resource://LORVINOR.Forms.Resources.SvgImages.ic_filter_arrow_down.svg";

        public event EventHandler ExpandEventHandler;

        public GroupType FiltersGroupType
        {
            get => _filtersGroupType;
            set
            {
                if (_filtersGroupType == value)
                    return;

                _filtersGroupType = value;
                OnPropertyChanged();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                // string.Equals compares by value and accepts nulls, so setting null twice raises
                // no second notification.
                if (string.Equals(_title, value))
                    return;
                _title = value;
                OnPropertyChanged();
            }
        }

        public bool Animation
        {
            get => _animation;
            set
            {
                if (_animation == value)
                    return;

                _animation = value;
                OnPropertyChanged();
            }
        }


        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged();
                    
                    // Collapsing also clears IsScrolled. Expanding leaves IsScrolled as it was.
                    if (!_isExpanded)
                        IsScrolled = _isExpanded;
                }
            }
        }

        public bool IsScrolled
        {
            get => _isScrolled;
            set
            {
                if (_isScrolled != value)
                {
                    _isScrolled = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsContentVisible
        {
            get => _isContentVisible;
            set
            {
                if (_isContentVisible == value)
                    return;

                _isContentVisible = value;
                OnPropertyChanged();
            }
        }

        public ImageSource ArrowImage
        {
            get => _arrowImage;
            set
            {
                if (Equals(_arrowImage, value))
                    return;

                _arrowImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created in the constructor and never replaced, so bindings to it stay valid.
        /// </summary>
        public GroupedListViewModel<FilterChipsViewModel> FilterItems { get; }

        public WorkoutFilterGroupBoxViewModel()
        {
            FilterItems = new GroupedListViewModel<FilterChipsViewModel>();
        }

        public void Add(FilterChipsViewModel item)
        {
            // The chip gets the group type current at the time of adding. Changing
            // FiltersGroupType later does not update chips added earlier.
            item.FiltersGroupType = FiltersGroupType;
            FilterItems.Add(item);
        }

        public void Add(IEnumerable<FilterChipsViewModel> items)
        {
            FilterItems.AddRange(items);
            // Re-stamps every chip in FilterItems, not only the ones just added.
            FilterItems.ForEach(item => item.FiltersGroupType = FiltersGroupType);
        }

        /// <summary>
        /// Unlike both Add overloads, this does not set FiltersGroupType on the items.
        /// </summary>
        public void Reset(IEnumerable<FilterChipsViewModel> range)
            => FilterItems.Reset(range);

        public void ExpandCollapseFilterBox(bool animation = true)
        {
            // Set before the event is raised, so a handler reading Animation sees the new value.
            // With no subscriber, only Animation changes.
            Animation = animation;
            ExpandEventHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
