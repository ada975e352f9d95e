/*
 * Looks up integer resource ids by reflection: IdFromTitle strips the path and extension from a
 * file name, and GetId returns the value of the public field with that exact name on the given
 * type, or 0 when no field matches.
 */
using System;
using System.IO;
using System.Linq;

namespace LORVINOR.Android
{
    internal static class ResourceManagerExtension
    {
        internal static int IdFromTitle(string title, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(title);
            return GetId(type, name);
        }
        internal static int GetId(Type type, string propertyName)
        {
            var fields = type.GetFields();
            var result = fields.Select(p => p).FirstOrDefault(p => p.Name == propertyName);

            if (result != null)
            {
                return (int)result.GetValue(type);
            }

            return 0;
        }
    }
}
