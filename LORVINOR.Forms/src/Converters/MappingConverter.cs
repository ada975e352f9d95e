/*
 * A one-way binding converter that maps a value to the item at the same position in a second
 * array, so Left and Right must stay parallel.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms.Converters
{
    public class MappingConverter<TLeft, TRight> : IValueConverter 
    {
        public TLeft[] Left { get; set; }
        public TRight[] Right { get; set; }

        public MappingConverter() : this(new TLeft[] { }, new TRight[] { }) { }

        public MappingConverter(TLeft[] left, TRight[] right) 
        {
            Left = left;
            Right = right;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (TLeft) value;
            // The value's position in Left selects the output: with Left {true, false} and Right
            // {"On", "Off"}, true gives index 0 and so "On". When Left holds duplicates, the first
            // matching position wins.
            var index = Left.IndexOf(val);
            return Right[index];
        }

        /// <summary>
        /// Only source-to-target binding is supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
