/*
 * Defines an attribute that marks a property with a remote configuration key and a fallback
 * default. Its static loader walks an object's marked public properties by reflection and reads
 * each key with the lookup matching the property's type. It then assigns the result, or the
 * default.
 */
using System;
using System.Reflection;
using System.Linq;
using System.ComponentModel;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
	[AttributeUsage(AttributeTargets.Property)]
	public class RemoteConfigMappingAttribute : DefaultValueAttribute
	{
		public RemoteConfigMappingAttribute(object defaultValue) : base(defaultValue)
		{
		}

		public string MappingPath { get; set; }

		/// <summary>
		/// Each property is handled in its own try, so an unsupported type or a failing lookup is
		/// logged and leaves only that property unchanged while the rest still load.
		/// </summary>
		public static void LoadRemoteConfigsAndDefaults(object obj)
		{
			var props = obj.GetType().GetProperties().Where(prop => Attribute.IsDefined(prop, typeof(RemoteConfigMappingAttribute)));
			foreach (PropertyInfo prop in props)
			{
				try
				{
					var customAttr = Attribute.GetCustomAttribute(prop, typeof(RemoteConfigMappingAttribute)) as RemoteConfigMappingAttribute;

					if (prop.PropertyType == typeof(string))
					{
						var remoteConfigValue = Dependencies.RemoteConfiguration.GetString(customAttr.MappingPath);
						// Falls back only when the lookup returns null; a non-null empty string is
						// stored as is.
						prop.SetValue(obj, remoteConfigValue ?? customAttr.Value);
					}
					else if (prop.PropertyType == typeof(int))
					{
						var remoteConfigValue = Dependencies.RemoteConfiguration.GetInt(customAttr.MappingPath);
						prop.SetValue(obj, remoteConfigValue ?? customAttr.Value);
					}
					else if (prop.PropertyType == typeof(double))
					{
						var remoteConfigValue = Dependencies.RemoteConfiguration.GetDouble(customAttr.MappingPath);
						prop.SetValue(obj, remoteConfigValue ?? customAttr.Value);
					}
					else if (prop.PropertyType == typeof(bool))
					{
						var remoteConfigValue = Dependencies.RemoteConfiguration.GetBool(customAttr.MappingPath);
						prop.SetValue(obj, remoteConfigValue ?? customAttr.Value);
					}
					else if (prop.PropertyType == typeof(ClientDeprecationState))
					{
						string deprecationStateString = Dependencies.RemoteConfiguration.GetString(customAttr.MappingPath);
						// Unlike the other branches, an empty string or a name that Enum.TryParse
						// rejects also falls back to the default.
						if (!string.IsNullOrEmpty(deprecationStateString) && Enum.TryParse(deprecationStateString, out ClientDeprecationState deprecationState))
                        {
							prop.SetValue(obj, deprecationState);
                        }
						else
                        {
							prop.SetValue(obj, customAttr.Value);
                        }
					}
					else
					{
						throw new Exception($"Property type '{prop.PropertyType}' not supported.");
					}
				}
				catch (Exception e)
				{
					Logger.Current.Error(e);
				}
			}
		}

	}
}
