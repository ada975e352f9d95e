/*
 * Lists the destinations an intent can name, and most carry an IntentType attribute giving a
 * DisplayName and, for many, the path segment used in deep links. No member has an explicit value,
 * so each takes the next integer from zero in declaration order: Unknown is 0, ContactClub is 37
 * and MeasurementTrendInfo is 88. Inserting, removing or reordering a member shifts every later
 * number, which matters wherever a value is stored or compared as an integer. From
 * BiometricConsent on, no member has the attribute.
 */
namespace LORVINOR.Core
{
    /// <summary>
    /// The IntentPath attribute is the path segment matched in deep links; entries without one
    /// cannot be reached by path.
    /// </summary>
    public enum IntentTypes
    {
        /// <summary>
        /// Unknown is 0, which is also default(IntentTypes) for any unset field of this type, and
        /// it has no IntentPath.
        /// </summary>
        [IntentType(DisplayName = "Unknown")]
        Unknown,
        [IntentType(DisplayName = "Exercises", IntentPath = "exercises")]
        Exercises,
        [IntentType(DisplayName = "FindAClub", IntentPath = "findaclub")]
        FindAClub,
        [IntentType(DisplayName = "ChooseClub", IntentPath = "chooseclub")]
        ChooseClub,
        [IntentType(DisplayName = "LinkMember", IntentPath = "linkmember")]
        LinkMember,
        [IntentType(DisplayName = "TrackActivity", IntentPath = "trackactivity")]
        TrackActivity,
        [IntentType(DisplayName = "CategoryWorkouts", IntentPath = "categoryworkouts")]
        CategoryWorkouts,
        [IntentType(DisplayName = "Workouts", IntentPath = "workouts")]
        Workouts,
        [IntentType(DisplayName = "Programs", IntentPath = "programs")]
        Programs,
        /// <summary>
        /// The only path with a hyphen; every other path is a single lowercase word, and no two
        /// entries share a path.
        /// </summary>
        [IntentType(DisplayName = "EmailVerification", IntentPath = "email-verification")]
        EmailVerification,
        /// <summary>
        /// WebCheckout, UrlLink, PFPerks and FAQ have no IntentPath.
        /// </summary>
        [IntentType(DisplayName = "WebCheckout")]
        WebCheckout,
        [IntentType(DisplayName = "KeyTag", IntentPath = "keytag")]
        KeyTag,
        /// <summary>
        /// The path "refer" does not match the member name, and neither do "membershipupgrade" for
        /// UpgradeBundlesMembership or "pfplusmembership" for UpgradePFPlusBundlesMembership, so
        /// paths cannot be derived from member names and must be read from the attribute.
        /// </summary>
        [IntentType(DisplayName = "ReferAFriend", IntentPath = "refer")]
        ReferAFriend,
        [IntentType(DisplayName = "Support", IntentPath = "support")]
        Support,
        [IntentType(DisplayName = "InboxMessages", IntentPath = "inboxmessages")]
        InboxMessages,
        [IntentType(DisplayName = "UrlLink")]
        UrlLink,
        [IntentType(DisplayName = "BlackcardGuest", IntentPath = "blackcardguest")]
        BlackcardGuest,
        /// <summary>
        /// PFPerks (17) has no path, while the other perks entries, HomePerks (18) and
        /// PFBlackCardPerks (26), do.
        /// </summary>
        [IntentType(DisplayName = "PFPerks")]
        PFPerks,
        [IntentType(DisplayName = "HomePerks", IntentPath = "homeperks")]
        HomePerks,
        [IntentType(DisplayName = "PaymentInformation", IntentPath = "paymentinformation")]
        PaymentInformation,
        [IntentType(DisplayName = "DigitalMembership", IntentPath = "digitalmembership")]
        DigitalMembership,
        [IntentType(DisplayName = "InClubJoin", IntentPath = "inclubjoin")]
        InClubJoin,
        [IntentType(DisplayName = "ClubTour", IntentPath = "clubtour")]
        ClubTour,
        [IntentType(DisplayName = "PFClasses", IntentPath = "pfclasses")]
        PFClasses,
        [IntentType(DisplayName = "UpgradeBundlesMembership", IntentPath = "membershipupgrade")]
        UpgradeBundlesMembership,
        [IntentType(DisplayName = "OpenAppStore", IntentPath = "openappstore")]
        OpenAppStore,
        [IntentType(DisplayName = "PFBlackCardPerks", IntentPath = "pfblackcardperks")]
        PFBlackCardPerks,
        [IntentType(DisplayName = "UpgradePFPlusBundlesMembership", IntentPath = "pfplusmembership")]
        UpgradePFPlusBundlesMembership,
        /// <summary>
        /// DisplayName "VirtualTour" differs from the member name; the path is
        /// "informationallibrary".
        /// </summary>
        [IntentType(DisplayName = "VirtualTour", IntentPath = "informationallibrary")]
        InformationalLibrary,
        [IntentType(DisplayName = "DXPersonalDetails", IntentPath = "dxpersonaldetails")]
        DXPersonalDetails,
        [IntentType(DisplayName = "MyJourney", IntentPath = "myjourney")]
        MyJourney,
        [IntentType(DisplayName = "ExplorePF", IntentPath = "explorepf")]
        ExplorePF,
        /// <summary>
        /// The path "bcginvitation" differs from the DisplayName "BCGRegistration".
        /// </summary>
        [IntentType(DisplayName = "BCGRegistration", IntentPath = "bcginvitation")]
        BCGInvitation,
        [IntentType(DisplayName = "DayPass", IntentPath = "daypass")]
        DayPass,
        [IntentType(DisplayName = "ProfileBuilder", IntentPath = "profilebuilder")]
        ProfileBuilder,
        [IntentType(DisplayName = "FullScreenVideo", IntentPath = "fullscreenvideo")]
        FullScreenVideo,
        [IntentType(DisplayName = "FAQ")]
        FAQ,
        [IntentType(DisplayName = "ContactClub", IntentPath = "contactclub")]
        ContactClub,
        /// <summary>
        /// Both billing tabs share a screen; they differ only by path ("balance" versus
        /// "billinginfo").
        /// </summary>
        [IntentType(DisplayName = "Billing Info (Balance tab)", IntentPath = "balance")]
        BillingBalanceTab,
        /// <summary>
        /// The last member with an IntentType attribute; every member after it has neither a
        /// DisplayName nor an IntentPath.
        /// </summary>
        [IntentType(DisplayName = "Billing Info (Info tab)", IntentPath = "billinginfo")]
        BillingInfoTab,
        /// <summary>
        /// Intents that QR codes can carry (QRCodeDeepLinkService); they have no IntentPath.
        /// </summary>
        BiometricConsent,
        /// <summary>
        /// There are twenty download members and twenty view members, listed in the same suffix
        /// order. ResultsDownload6MWD is 41 and ResultsView6MWD is 61, so each view value is its
        /// download counterpart plus 20 only while both lists stay aligned.
        /// </summary>
        ResultsDownload6MWD,
        ResultsDownload5STS,
        ResultsDownload10MWS,
        ResultsDownloadPACED200m,
        ResultsDownloadNavette,
        ResultsDownloadPACEDIncrementalWalkTest,
        ResultsDownloadPPA,
        ResultsDownloadGripStrength,
        ResultsDownloadBalanceAndGaitTest,
        ResultsDownloadTotalFootCarePackage,
        ResultsDownloadVascularFootCarePackage,
        ResultsDownloadHighRiskFootCarePackage,
        ResultsDownload30SToSTest,
        ResultsDownloadHAQ,
        ResultsDownloadPF5A,
        ResultsDownloadFFMQ,
        ResultsDownloadKeyboardWarriorFingers,
        ResultsDownloadEpicFingers,
        ResultsDownloadAgilityGridTest,
        ResultsDownloadAdv,
        /// <summary>
        /// ResultsView members have no IntentType attribute, the same as the download members
        /// above.
        /// </summary>
        ResultsView6MWD,
        ResultsView5STS,
        ResultsView10MWS,
        ResultsViewPACED200m,
        ResultsViewNavette,
        ResultsViewPACEDIncrementalWalkTest,
        ResultsViewPPA,
        ResultsViewGripStrength,
        ResultsViewBalanceAndGaitTest,
        ResultsViewTotalFootCarePackage,
        ResultsViewVascularFootCarePackage,
        ResultsViewHighRiskFootCarePackage,
        ResultsView30SToSTest,
        ResultsViewHAQ,
        ResultsViewPF5A,
        ResultsViewFFMQ,
        ResultsViewKeyboardWarriorFingers,
        ResultsViewEpicFingers,
        ResultsViewAgilityGridTest,
        ResultsViewAdv,
        /// <summary>
        /// StudyConsent through MeasurementTrendInfo follow the results members and take the values
        /// 81 to 88.
        /// </summary>
        StudyConsent,
        TrainingInfo,
        TrainingStart,
        CreateAccountQr,
        Login,
        HidLoginQr,
        NoteInfo,
        /// <summary>
        /// The last member, at 88; a member added after it leaves every existing value unchanged.
        /// </summary>
        MeasurementTrendInfo
    }
}
