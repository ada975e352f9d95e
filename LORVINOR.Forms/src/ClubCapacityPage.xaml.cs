/*
 * Code-behind for a page with a map and a bottom panel that the user can drag or tap. It builds
 * its view model from shared services and an optional club id. The field y holds the panel's
 * resting offset: a completed pan sets it and the tap handler reads it. On Android, the map
 * re-centres on its first symbol annotation whenever annotations change.
 */
using System;
using System.Linq;
using Naxam.Controls.Forms;
using Naxam.Mapbox;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCapacityPage
    {
        /// <summary>
        /// Resting vertical translation of BottomView, where 0 means fully open; only a completed
        /// pan updates it.
        /// </summary>
        private double y;
        private readonly int _clubNamePadding;

        public ClubCapacityPage(string galdalinClubId = null)
        {
            _clubNamePadding = 65;

            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
            
            BindingContext = new ClubCapacityViewModel(this, Dependencies.GALDALINServices, Dependencies.Get<IResourceService>(),  Dependencies.Get<IDeviceService>(), Dependencies.EssentialsService,  Dependencies.FeatureAvailability, Dependencies.UserManager, galdalinClubId);

            if (Device.RuntimePlatform == Device.Android)
            {
                Map.AnnotationsChanged += OnAnnotationChanged;
            }
        }



        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Keeps the club name label plus 65 units visible when collapsed, e.g. label 20
                // and panel 400 give a lowest position of 315.
                var contentPadding = CapacityInfoView.ClubNameLabel.Height + _clubNamePadding;
                
                switch (e.StatusType)
                {
                    case GestureStatus.Running:
                        var toY = y + e.TotalY;
                        // Moves only strictly inside 0 to the collapsed position, e.g. y 0 and
                        // TotalY 100 give 100; frames outside that range are skipped.
                        if (toY > 0 && toY < BottomView.Height - contentPadding)
                        {
                            await BottomView.TranslateTo(BottomView.X, toY, 50);
                        }
                        break;

                    case GestureStatus.Completed:
                        // On release, a panel below its resting spot snaps collapsed, otherwise it
                        // snaps open.
                        if (BottomView.TranslationY > y)
                        {
                            await BottomView.TranslateTo(BottomView.X, BottomView.Height - contentPadding, 300);
                        }
                        else
                        {
                            await BottomView.TranslateTo(BottomView.X, 0, 300);
                        }
                        y = BottomView.TranslationY;
                        break;
                }
            });
        }

        private void OnTapped(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread( async () =>
            {
                // A tap opens the panel only when its recorded resting position isn't already
                // open.
                if (y != 0)
                {
                    await BottomView.TranslateTo(BottomView.X, 0, 300);
                }
            });
        }

        void OnAnnotationChanged(object sender, AnnotationChangedEventArgs args)
        {
            // With no annotations, or a first one that isn't a symbol, the centre is left
            // unchanged.
            var annotation = Map?.Annotations?.FirstOrDefault();
            if (annotation is Naxam.Mapbox.Annotations.SymbolAnnotation annotationSymbol) Map.Center = new LatLng(annotationSymbol.Coordinates.Lat - ClubCapacityViewModel.MapLocationOffset, annotationSymbol.Coordinates.Long);
        }
    }
}
