/*
 * Holds the app's feature switches as boolean properties, each tagged with a
 * RemoteConfigMappingAttribute that pairs a remote configuration key with a default.
 * RemoteConfigMappingAttribute.LoadRemoteConfigsAndDefaults, given an instance, finds these
 * properties by reflection and reads each key through the bool lookup. It stores the remote value,
 * or the attribute's default when that lookup yields null. The class holds no logic, so each value
 * comes from that loader or from direct assignment through a setter.
 */
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
	/// <summary>
	/// The class has no access modifier, so it is internal to its assembly, but its properties are
	/// public, which the loader's GetProperties call needs in order to find them. Until loading
	/// runs on an instance, every property is false, the C# default, even where the attribute
	/// default is true.
	/// </summary>
	class FeatureToggles
	{

		
		
		/// <summary>
		/// The first attribute argument is the fallback. A null lookup for this key leaves
		/// ShowDebugPage true, while a remote false still turns it off, since only null falls back
		/// to the default.
		/// </summary>
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowDebugPage")]
		public bool ShowDebugPage { get; set; }
	
		/// <summary>
		/// Default false, so with no remote value this toggle stays off and only a remote true
		/// turns it on.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableGearsAnimation")]
		public bool EnableGearsAnimation { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowWorkoutsTab")]
		public bool ShowWorkoutsTab { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowPFClassesPage")]
		public bool ShowPFClassesPage { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowFindClubPage")]
		public bool ShowFindClubPage { get; set; }
	
		/// <summary>
		/// Each MappingPath is the FeatureToggles_ prefix plus a name and is passed to the lookup
		/// exactly as written, so the property name itself plays no part in which remote value is
		/// read.
		/// </summary>
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_NonMemberExperience")]
		public bool NonMemberExperience { get; set; }

		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_MembershipUpgrade")]
		public bool MembershipUpgrade { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowReferAFriendPage")]
		public bool ShowReferAFriendPage { get; set; }
	
		/// <summary>
		/// Both login toggles default to true and are read from separate keys, so with no remote
		/// values both are on at once; the loader does not make them exclusive.
		/// </summary>
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_EnableGuidedLogin")]
		public bool EnableGuidedLogin { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_EnableNativeLogin")]
		public bool EnableNativeLogin { get; set; }

		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_BiggestLoserCallToAction")]
		public bool BiggestLoserCallToAction { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_HomeWorkInsCallToAction")]
		public bool HomeWorkInsCallToAction { get; set; }

		/// <summary>
		/// The key carries a _V2 suffix that the property name lacks; only the key decides which
		/// remote value is read.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_RemoteContentNativeCallToAction_V2")]
		public bool RemoteContentNativeCallToAction { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowLiveStreamingPageWithWorkouts")]
		public bool ShowLiveStreamingPageWithWorkouts { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowCheckInHistoryPage")]
		public bool ShowCheckInHistoryPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowClubTour")]
		public bool ShowClubTour { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowBillingInfoPage")]
		public bool ShowBillingInfoPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableBlackCardGuest")]
		public bool EnableBlackCardGuest { get; set; }
	
		/// <summary>
		/// QrCodeScanner and QrCodeScanner_RedirectToURL use separate keys with opposite defaults,
		/// false here and true there. The loader sets each one alone, so the redirect toggle can be
		/// true while this one is false.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_QrCodeScanner")]
		public bool QrCodeScanner { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_PreviewMode")]
		public bool PreviewMode { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowAgreementInfoPage")]
		public bool ShowAgreementInfoPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowJoinPage")]
		public bool ShowJoinPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPFWelcomePacketPage")]
		public bool ShowPFWelcomePacketPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowSubscriptionInfoPage")]
		public bool ShowSubscriptionInfoPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowClubCapacityPage")]
		public bool ShowClubCapacityPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowClubAndMemberSupportPage")]
		public bool ShowClubAndMemberSupportPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowAppSupportPage")]
		public bool ShowAppSupportPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowFAQPage")]
		public bool ShowFAQPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowClubCapacityIndicator")]
		public bool ShowClubCapacityIndicator { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_Localization")]
		public bool Localization { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowActivityHistoryPage")]
		public bool ShowActivityHistoryPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableInAppMessages")]
		public bool EnableInAppMessages { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_QrCodeScanner_RedirectToURL")]
		public bool QrCodeScanner_RedirectToURL { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowMyMembershipPage")]
		public bool ShowMyMembershipPage { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowAddGymMembershipPage")]
		public bool ShowAddGymMembershipPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowLinkMyGymMembershipPage")]
		public bool ShowLinkMyGymMembershipPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowAddDigitalMembershipPage")]
		public bool ShowAddDigitalMembershipPage { get; set; }

		/// <summary>
		/// Defaults to true, as do the two after it, so with no remote values all three stay on.
		/// </summary>
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowKeytagButton")]
		public bool ShowKeytagButton { get; set; }
	
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_FacebookKit")]
		public bool FacebookKit { get; set; }

		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_BranchIOAnalitics")]
		public bool BranchIOAnalitics { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowKeytagQuestionnaire")]
		public bool ShowKeytagQuestionnaire { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPremiumLibraryPage")]
		public bool ShowPremiumLibraryPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPremiumContentPage")]
		public bool ShowPremiumContentPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowLiveWorkouts")]
		public bool ShowLiveWorkouts { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowDigitalMembershipButtonOnLogin")]
		public bool ShowDigitalMembershipButtonOnLogin { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowDigitalMembershipStatus")]
		public bool ShowDigitalMembershipStatus { get; set; }

		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowClubSectionOnMembership")]
		public bool ShowClubSectionOnMembership { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPFAndReebokPerks")]
		public bool ShowPFAndReebokPerks { get; set; }
	
		/// <summary>
		/// Property and key names differ: HealthKitAvailable reads the ShowHealthKit key and
		/// defaults to true. Renaming the property leaves the lookup unchanged, while editing
		/// MappingPath points it at another remote key.
		/// </summary>
		[RemoteConfigMapping(true, MappingPath = "FeatureToggles_ShowHealthKit")]
		public bool HealthKitAvailable { get; set; }
	
		/// <summary>
		/// Also named apart from its key, FitbitAvailable reads ShowFitbit but defaults to false,
		/// unlike the HealthKit toggle above.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowFitbit")]
		public bool FitbitAvailable { get; set; }

		/// <summary>
		/// Each upgrade path from here to PfBundleUpgrades has its own key and a false default. The
		/// loader reads them independently, so none is tied to MembershipUpgrade's value.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_BlackCardToMembershipPlusUpgrade")]
		public bool BlackCardToMembershipPlusUpgrade { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ClassicToMembershipPlusUpgrade")]
		public bool ClassicToMembershipPlusUpgrade { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_NonMemberToTrialUpgrade")]
		public bool NonMemberToTrialUpgrade { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_TrialToMembershipPlusUpgrade")]
		public bool TrialToMembershipPlusUpgrade { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ClassicPlusToMembershipPlusUpgrade")]
		public bool ClassicPlusToMembershipPlusUpgrade { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_PfBundleUpgrades")]
		public bool PfBundleUpgrades { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowIAPunsubscribeDialog")]
		public bool ShowIAPunsubscribeDialog { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowSubscriptionInfoPageForIAPMembers")]
		public bool ShowSubscriptionInfoPageForIAPMembers { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_AutoConfirmSubscriptionFlowOnStart")]
		public bool AutoConfirmSubscriptionFlowOnStart { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableExtendedMemberId")]
		public bool EnableExtendedMemberId { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowCrowdMeter")]
		public bool ShowCrowdMeter { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPaymentHistoryPage")]
		public bool ShowPaymentHistoryPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_NewActivityTrack")]
		public bool NewActivityTrack { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowWorkoutFilterPage")]
		public bool ShowWorkoutFilterPage { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableWorkoutFilterAnalytics")]
		public bool EnableWorkoutFilterAnalytics { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowNewWorkoutsMainPage")]
		public bool ShowNewWorkoutsMainPage { get; set; }

		/// <summary>
		/// The key ends in EnableChromeCast while the property is spelled EnableChromeCaste. Code
		/// reading the toggle must use the property's spelling, and the lookup uses the key's.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableChromeCast")]
		public bool EnableChromeCaste { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableAppTrackingPrompt")]
		public bool EnableAppTrackingPrompt { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableTrainersWorkaround")]
		public bool EnableTrainersWorkaround { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableSocialSharing")]
		public bool EnableSocialSharing { get; set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableFirebasePerformance")]
		public bool EnableFirebasePerformance { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_EnableNewKeyTag")]
		public bool EnableNewKeyTag { get; set; }
	
		/// <summary>
		/// ShowPromotions is filled from the AbleToSeePromotion key, not one matching its name.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_AbleToSeePromotion")]
		public bool ShowPromotions { get; set; }

		/// <summary>
		/// Loaded separately from ShowPromotions, with its own false default; the loader enforces
		/// no relation between the two.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_HasActivePromotion")]
		public bool HasActivePromotion { get; set; }
	
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_VimeoLiveStream")]
		public bool VimeoLiveStream { get; internal set; }

		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowNewPerks")]
		public bool ShowNewPerks { get; set; }

		/// <summary>
		/// Every property here is bool and so takes the loader's GetBool branch. A property of a
		/// type the loader lacks would be logged as an error and keep its previous value.
		/// </summary>
		[RemoteConfigMapping(false, MappingPath = "FeatureToggles_ShowPerksBanner")]
		public bool ShowPerksBanner { get; set; }

	}
}
