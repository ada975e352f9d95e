namespace LORVINOR.Forms
{
    /// <summary>
    /// Text glyphs that buttons show as icons.
    /// </summary>
    public static class Icons
    {
        public const string ic_play_blue = "\u25B6";
    }
}
