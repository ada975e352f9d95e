namespace LORVINOR
{
    /// <summary>
    /// Ids of the Android resources the code names (the build generates this class from the
    /// Resources folder on a phone build).
    /// </summary>
    public partial class Resource
    {
        public static class Animation
        {
            public const int enter = 0x7f010000;
            public const int exit = 0x7f010001;
            public const int pop_enter = 0x7f010002;
            public const int pop_exit = 0x7f010003;
        }

        public static class Color
        {
            public const int Transparent = 0x7f050000;
            public const int brand_blue = 0x7f050001;
        }

        public static class Drawable
        {
            public const int ic_stat_pfblue = 0x7f070000;
            public const int push_icon = 0x7f070001;
        }

        public static class Id
        {
            public const int action_bar = 0x7f080000;
            public const int pdfLayout = 0x7f080001;
        }

        public static class Layout
        {
            public const int PdfListItem = 0x7f0b0000;
            public const int Tabbar = 0x7f0b0001;
            public const int Toolbar = 0x7f0b0002;
        }

        public static class String
        {
            public const int action_title = 0x7f0f0000;
            public const int action_uri = 0x7f0f0001;
            public const int app_url = 0x7f0f0002;
        }
    }
}
