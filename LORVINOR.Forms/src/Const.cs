namespace LORVINOR.Forms
{
    /// <summary>
    /// Fixed values the pages share.
    /// </summary>
    public static class Const
    {
        public static class ClubGuid
        {
            /// <summary>
            /// The empty club id (a Guid of zeros): no club is chosen.
            /// </summary>
            public const string BlankClubId = "00000000-0000-0000-0000-000000000000";
        }
    }
}
