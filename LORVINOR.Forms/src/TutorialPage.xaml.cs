/*
 * Builds a tutorial page from a list of resource IDs, binds it to a view model, and copies the
 * carousel's current index into that model.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialPage : ContentPageBase
    {
        TutorialViewModel viewModel;

        public TutorialPage(List<string> resourceIDs)
        {
            InitializeComponent();
            viewModel = new TutorialViewModel(this, resourceIDs);
            BindingContext = viewModel;

            BackgroundColor = Color.Transparent;

            Carousel.PropertyChanged += Carousel_PropertyChanged;
        }

        private void Carousel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only CurrentIndex changes are copied into the view model; other carousel property
            // changes are ignored.
            if (e.PropertyName.Equals("CurrentIndex"))
            {
                viewModel.CarouselPosition = Carousel.CurrentIndex;
            }
        }
    }
}
