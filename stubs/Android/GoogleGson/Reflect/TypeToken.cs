// Stand-in for GoogleGson.Reflect.TypeToken (GoogleGson.dll): com.google.gson.reflect.TypeToken.
using System;
using Android.Runtime;

namespace GoogleGson.Reflect
{
	/// <summary>
	/// Empty here; Gson's TypeToken has getType and getRawType.
	/// </summary>
	[Register ("com/google/gson/reflect/TypeToken", DoNotGenerateAcw = true)]
	public class TypeToken : Java.Lang.Object
	{
	}
}
