/*
 * Google Analytics tracking entry points inside the partial AnalyticsHelper, grouped by screen.
 * Home covers navigation clicks, tile calls to action and carousel calls to action. Perks covers
 * promo tile calls to action with the perk's band, collection, category, screen, search query,
 * position and black-card-only flag.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

public static partial class AnalyticsHelper
{
    public static class GA
    {
        public static class Home
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void TrackHomescreenNavigationClick(string categoryName)
            {
            }

            /// <summary>
            /// tilePosiotion is 1 when the caller omits it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void TrackHomescreenTileCta(string tileName, string clickText, int tilePosiotion = 1)
            {
            }

            /// <summary>
            /// imageLink is optional and null by default; a carousel item carries both its position
            /// on screen and its position inside the carousel.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void TrackHomescreenCarouselCta(string name, string category, int positionOnScreen,
                int positionInCarousel, string imageLink = default)
            {
            }
        }

        public static class Perks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void TrackPromoTileCta(string perkBand, string perkCollectionName, string perkCategory,
                string clickScreen, string searchQuery, int tilePosition,
                bool isBlackCardOnlyPerk)
            {
            }
        }
    }
}
