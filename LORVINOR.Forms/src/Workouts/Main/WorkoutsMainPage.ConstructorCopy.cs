/*
 * Gives the workouts main page a parameterless constructor that builds the page's controls through
 * InitializeComponent.
 */
using Xamarin.Forms;
using static Xamarin.Forms.GridLength;
using Xamarin.Essentials;

using LORVINOR.Core.Interfaces;
using LORVINOR.Forms.Resources;


using FFImageLoading.Svg.Forms;
using FFImageLoading.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {
        #region Public Functions
        /// <summary>
        /// Named XAML controls stay null until InitializeComponent runs, so page code must not use
        /// them before it finishes.
        /// </summary>
        public WorkoutsMainPage() => InitializeComponent();
        #endregion
    }
}
