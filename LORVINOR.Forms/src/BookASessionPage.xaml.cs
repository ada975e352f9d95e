/*
 * Page that builds its view model, passing itself, and uses it as the binding context; a click
 * opens the date picker by focusing it, and when the picker loses focus the view model gets the
 * session list.
 */
using System;

using Xamarin.Forms;

using LORVINOR.Forms.Behaviors;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Page describing the Book a Workout process
    /// </summary>
    [Tutorial(nameof(BookASessionPage), "SuppressTutorialForBookASession", "Tutorial_BookSession")]
    public partial class BookASessionPage : ContentPageBase
    {
        BookASessionViewModel viewModel;
        
        /// <summary>
        /// Create a new instance of <see cref="BookASessionPage"/>
        /// </summary>
        public BookASessionPage()
        {
            viewModel = new BookASessionViewModel(this);
            // Set before InitializeComponent, so bindings declared in markup resolve against this
            // view model as soon as they load.
            BindingContext = viewModel;
            InitializeComponent();
        }

        internal void Handle_Clicked(object sender, EventArgs e)
        {
            SessionDatePicker.Focus();
        }

        internal void DatePickerUnfocusedHandler(object sender, FocusEventArgs e)
        {
            // Skips the view model call while the session list element is not available.
            if (SessionList != null)
            {
                this.viewModel.DatePickerComplete(this.SessionList);
            }
        }
    }
}
