/*
 * Code-behind for the QR card tile frame; it only loads its XAML layout.
 */
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Workouts;

namespace LORVINOR.Forms.Workouts
{
    public partial class QrCardTileView: ExtendedFrame
    {
        public QrCardTileView()
        {
            InitializeComponent();
        }
    }
}
