namespace LORVINOR.Forms
{
    /// <summary>
    /// Paths of the images embedded in this assembly.
    /// </summary>
    public static class ResourcePath
    {
        public const string oopsSvg = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg";
    }
}
