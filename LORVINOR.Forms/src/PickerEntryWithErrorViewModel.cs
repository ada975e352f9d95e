using System;
using System.Collections.Generic;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A form field whose value is picked: from Source, or as a date between MinDate and MaxDate.
    /// </summary>
    public class PickerEntryWithErrorViewModel<T> : EntryWithErrorViewModel
    {
        List<T> _source;
        DateTime _minDate;
        DateTime _maxDate;

        public PickerEntryWithErrorViewModel(ContentPageBase page) : base(page)
        {
        }

        public List<T> Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public DateTime MinDate
        {
            get => _minDate;
            set => SetProperty(ref _minDate, value);
        }

        public DateTime MaxDate
        {
            get => _maxDate;
            set => SetProperty(ref _maxDate, value);
        }
    }
}
