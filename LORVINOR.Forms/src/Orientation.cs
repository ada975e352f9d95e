/*
 * Orientation choices: portrait only, or every orientation except upside down.
 */
namespace LORVINOR.Forms
{
    public enum Orientation
    {
        Portrait,
        AllButUpsideDown
    }
}
