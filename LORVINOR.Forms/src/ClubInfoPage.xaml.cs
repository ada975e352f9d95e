/*
 * Adds a readonly ClubInfoViewModel field to the partial club info page class.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class ClubInfoPage : ContentPageBase
    {
        private readonly ClubInfoViewModel clubInfoViewModel;

    }
}
