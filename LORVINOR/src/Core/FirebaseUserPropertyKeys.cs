/*
 * User property keys whose EnumHelper Value gives the key string, read with the Value() extension;
 * for example, HomeClubId.Value() is "home_club_id". For most members that string differs from the
 * member name, so ToString() would give a different key.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Core;

public enum FirebaseUserPropertyKeys
{
    [EnumHelper(Value = "AppBuild")] AppBuild,
    [EnumHelper(Value = "CustomIdentifier")]
    CustomIdentifier,
    [EnumHelper(Value = "UserCulture")] UserCulture,
    [EnumHelper(Value = "UserMembershipType")]
    UserMembershipType,
    [EnumHelper(Value = "gaclient_id")] GaClientId,
    [EnumHelper(Value = "home_club_id")] HomeClubId,
    [EnumHelper(Value = "user_workout_inspiration")]
    Inspiration,
    [EnumHelper(Value = "user_workout_interests")]
    Interests,
    [EnumHelper(Value = "user_experience_level")]
    ExperienceLevel,
    [EnumHelper(Value = "user_weight")] Weight,
    [EnumHelper(Value = "user_height")] Height,
    [EnumHelper(Value = "user_outstanding_balance")]
    UserOutstandingBalance,
    [EnumHelper(Value = "has_overdue_balance")]
    HasOverdueBalance,
    [EnumHelper(Value = "user_hssp_membership")]
    HsspMembership
}
