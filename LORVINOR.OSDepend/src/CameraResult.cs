/*
 * Result of a camera capture, as a file path and as raw bytes.
 */
namespace LORVINOR.OSDepend
{
    public class CameraResult
    {
        public string FilePath { get; set; }
        public byte[] Bytes { get; set; }
    }
}
