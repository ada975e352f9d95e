/*
 * Carries what IBarcodeService needs to draw a code: the content to encode, the size and margin,
 * and the colours for the background, squares and dots.
 */
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class BarCodeRequest
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public string Content { get; set; }
        public int Margin { get; set; }

        public Color BackgroundColor { get; set; }
        public Color SquaresColor { get; set; }
        public Color DotsColor { get; set; }
    }
}
