/*
 * Contract for types that expose one parameterless Cleanup method.
 */
namespace LORVINOR.Forms
{
    public interface ICleanupable
    {
        void Cleanup();
    }
}
