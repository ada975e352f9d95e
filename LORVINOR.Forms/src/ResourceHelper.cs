/*
 * Reads application resources by ResourceKeys value, turning the enum name into the resource key
 * by swapping underscores for hyphens, so a member named A_B reads key A-B.
 */
#region Using Directives

using System;
using System.Linq;
using Xamarin.Forms;

#endregion

namespace LORVINOR.Forms
{
	public static class ResourceHelper
	{
		public static object Get(ResourceKeys key)
		{
			var normalizedKeyName = GetNormalizedKeyName(key);
			return App.Current.Resources[normalizedKeyName];
		}

		/// <summary>
		/// Any failure, a missing key or a value of another type, gives default(T) instead of
		/// throwing.
		/// </summary>
		public static T Get<T>(ResourceKeys key)
		{
			try
			{
				return (T)Get(key);
			}
			catch
			{
				return default(T);
			}
		}

		public static T GetOnPlatform<T>(ResourceKeys key)
		{
			try
			{
				var fullKey = (OnPlatform<T>)Get(key);
				// Takes the first setting whose first listed platform equals
				// Device.RuntimePlatform; no match makes First throw, which returns default(T).
				var platformKey = fullKey.Platforms.First(p => p.Platform[0].Equals(Device.RuntimePlatform.ToString())).Value;
				return (T)platformKey;
			}
			catch
			{
				return default(T);
			}
		}

		/// <summary>
		/// Binds the property to the application resource that the key names, following later changes of it.
		/// </summary>
		public static void SetDynamicResource(this Element element, BindableProperty property, ResourceKeys key)
		{
			element.SetDynamicResource(property, GetNormalizedKeyName(key));
		}

		static string GetNormalizedKeyName(ResourceKeys key)
		{
			return key.ToString().Replace('_', '-');
		}

		static string GetRevertedKeyName(string normalizedKey)
		{
			return normalizedKey.Replace('-', '_');
		}

		public static void ValidateResources()
		{

		}
	}
}
