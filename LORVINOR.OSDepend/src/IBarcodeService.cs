/*
 * Renders a QR code described by a BarCodeRequest, taking an image stream and returning the image
 * bytes.
 */
using System.IO;

namespace LORVINOR.OSDepend
{
    public interface IBarcodeService
    {
        byte[] GetQRCodeImageStream(Stream imageStream, BarCodeRequest barCodeRequest);
    }
}
