/*
 * Registers the two model types with Realm's default schema so Realm can store them; the second
 * class only holds constant strings.
 */
using System;
using MonkeyCache;
using LORVINOR.Models;
using Realms;
using Realms.Schema;

internal class RealmModuleInitializer
{
	public static void Initialize()
	{
		RealmSchema.AddDefaultTypes(new Type[]
		{
			typeof(MemberProfile),
			typeof(Banana)
		});
	}
}

internal class ProcessedByFody
{
	internal const string FodyVersion = "4.0.2.0";

internal const string Realm = "4.1.0.0";

internal const string MethodDecorator = "1.0.2.0";
}
