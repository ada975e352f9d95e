// Stand-in for GoogleGson.dll (the Android binding of com.google.gson): Gson, TypeAdapter and TypeAdapterFactory,
// as the Mapbox binding (Com.Mapbox.Api) names them. Their Java side runs on a phone only.
using System;
using Android.Runtime;

namespace GoogleGson
{
	[Register ("com/google/gson/Gson", DoNotGenerateAcw = true)]
	public class Gson : Java.Lang.Object
	{
	}

	[Register ("com/google/gson/TypeAdapter", DoNotGenerateAcw = true)]
	public abstract class TypeAdapter : Java.Lang.Object
	{
	}

	[Register ("com/google/gson/TypeAdapterFactory", "", "GoogleGson.ITypeAdapterFactoryInvoker")]
	public interface ITypeAdapterFactory : IJavaObject
	{
		TypeAdapter Create (Gson p0, GoogleGson.Reflect.TypeToken p1);
	}
}
