/*
 * XAML markup extension that yields Minimized on screens shorter than 700 device-independent units
 * and Default otherwise; screen height is read once per instance at construction.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.XAML_Extensions
{
    [ContentProperty(nameof(Default))]
    public class SizeExtension : IMarkupExtension<double>
    {
        private const double MinimizedScreenSizeThreshold = 700;
        private readonly double screenHeight;
        public SizeExtension()
        {
            // Pixels divided by density gives device-independent height, e.g. 1334 px at density 2
            // is 667, below the threshold.
            this.screenHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
        }
        public double Default { get; set; }

        public double Minimized { get; set; }

        public bool IsMinimizedScreenSize => this.screenHeight < MinimizedScreenSizeThreshold;

        public double ProvideValue(IServiceProvider serviceProvider)
        {
            // A Minimized of zero counts as unset, so Default wins even on small screens.
            if (this.Minimized != default && this.IsMinimizedScreenSize)
                return this.Minimized;

            return this.Default;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
            => this.ProvideValue(serviceProvider);
    }
}
