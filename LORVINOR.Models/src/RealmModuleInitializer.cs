/// <summary>
/// Registers MemberProfile with Realm as a default schema type.
/// </summary>
internal class RealmModuleInitializer
{
    public static void Initialize()
    {
        Realms.Schema.RealmSchema.AddDefaultTypes(new[] { typeof(LORVINOR.Models.MemberProfile) });
    }
}
