/*
 * Defines the enums shared across the app for membership tiers, UI culture, cache behavior, client
 * deprecation state, card types and dashboard call-to-action modes. Many members are aliases that
 * reuse another member's value, so code that compares values treats an alias and its target as one
 * case. Attributes attach culture codes, serialized text or image resource paths to members for
 * lookup elsewhere.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;
using LORVINOR.Models;
using System.Runtime.Serialization;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using MonkeyCache;

/// <summary>
/// Names such as Guest, BCMax or None are aliases that share another member's value, so a switch
/// may list only one name per value and ToString may return any of the alias names.
/// </summary>
public enum UserMembershipType
{
	GuestOnly = 0,
	DigitalOnly = 1,
	Classic = 2,
	ClassicPlus = 3,
	BlackCard = 4,
	BlackCardPlus = 5,
	NoMembership = 6,
	BCMax = ClassicPlus,
	UpgradeEligible = DigitalOnly,
	BlackCardClubTrial = 9,
	Peloton = 10,
	PremiumTrial = 11,
	SuperAdmin = 12,
	Signature = 13,
	BCPlus = BlackCardPlus,
	NonMember = NoMembership,
	None = NoMembership,
	BlackCardGuest = GuestOnly,
	Black = BlackCard,
	AnyBlackCard = BlackCard,
	BlackCardClubMember = BlackCardPlus,
	Digital = DigitalOnly,
	Guest = GuestOnly
}

namespace LORVINOR.Core
{
	public enum AvailableCulture
	{
		/// <summary>
		/// Each alias repeats its target's culture and display code, so the strings read for a
		/// value are the same whichever alias name a lookup lands on.
		/// </summary>
		[EnumHelper(Value = "en-US", DisplayName = "en")]
		English = 0,
		[EnumHelper(Value = "es-ES", DisplayName = "es")]
		Spanish = 1,
		[EnumHelper(Value = "es-ES", DisplayName = "es")]
		SpanishUS = Spanish,
		[EnumHelper(Value = "en-US", DisplayName = "en")]
		enUS = English,
		[EnumHelper(Value = "es-ES", DisplayName = "es")]
		ES_es = Spanish,
		[EnumHelper(Value = "es-ES", DisplayName = "es")]
		es = Spanish
	}

	/// <summary>
	/// ICaching.Get takes this mode and defaults to UseCache; with FetchAsyncAfterUsingCache it
	/// returns cached data at once and refreshes it in the background.
	/// </summary>
	public enum CacheRetrievalMode
	{
		ForceRefresh = 0,
		UseCache = 1,
		FetchAsyncAfterExpiredCache = 2,
		FetchAsyncAfterUsingCache = 3
	}

	public enum CacheSaveMode
	{
		Save = 0,
		Discard = 1
	}

	public enum ClientDeprecationState
	{
		[EnumMember(Value = "Supported")]
		Supported = 0,
		[EnumMember(Value = "DeprecationPending")]
		DeprecationPending = 1,
		/// <summary>
		/// The alias carries the same serialized text, so both names write "DeprecationPending".
		/// </summary>
		[EnumMember(Value = "DeprecationPending")]
		DeprecatedPending = DeprecationPending,
		[EnumMember(Value = "Deprecated")]
		Deprecated = 2,
		[EnumMember(Value = "Verify")]
		Verify = 3
	}

	public enum CreditCardType
	{
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_visa.svg")]
		Visa = 0,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_mc.svg")]
		MasterCard = 1,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_amex.svg")]
		AmericanExpress = 2,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_discover.svg")]
		Discover = 3,
		/// <summary>
		/// Amex is its own value, 4, separate from AmericanExpress, 2, though both show the same
		/// image; a check for this brand must test both values.
		/// </summary>
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_amex.svg")]
		Amex = 4,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		BCGlobal = 5,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		CarteBlanch = 6,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		DinersClub = 7,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		InstaPaymentCard = 8,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		JCBCard = 9,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		KoreanLocal = 10,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		LaserCard = 11,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		Maestro = 12,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		Solo = 13,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		SwitchCard = 14,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		UnionPay = 15,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		NotFormatted = 16,
		[EnumHelper(ImageName = "PF.Forms.Resources.SvgImages.ic_card_other.svg")]
		Unknown = 17
	}

	public enum DashboardCTAMode
	{
		Default = 0,
		BiggestLoser = 1,
		HomeWorkIns = 2,
		RemoteNative = 3,
		NativeCTA = RemoteNative,
		HomeWorkInsightsView = HomeWorkIns
	}
}
