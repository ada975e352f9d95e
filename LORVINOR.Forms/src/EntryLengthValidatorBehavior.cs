/*
 * Limits an Entry to MaxLength characters by trimming its text whenever it grows past that limit.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }
        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            // Only the last character is dropped, but setting Text raises TextChanged again, so
            // the handler repeats until the text fits; with MaxLength 3, pasting "abcdef" ends as
            // "abc". MaxLength defaults to 0, which clears any text.
            if (entry.Text != null && entry.Text.Length > MaxLength)
            {
                var text = entry.Text;
                text = text.Remove(text.Length - 1);
                entry.Text = text;
            }
        }
    }
}
