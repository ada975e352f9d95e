// Stand-in for the Realm package (Realms): the attributes the app's stored classes carry.
using System;

namespace Realms
{
    /// <summary>Marks the property whose value identifies a stored object.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    /// <summary>Marks a property that is not stored.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoredAttribute : Attribute
    {
    }

    /// <summary>Keeps members from being trimmed; nothing trims here, so it only marks.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}
