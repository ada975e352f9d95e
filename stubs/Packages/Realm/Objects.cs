// Stand-in for the Realm package (Realms): the object and schema types the app's stored classes name.
using System;
using System.Collections.Generic;

namespace Realms
{
    /// <summary>A class whose instances can be stored in a <see cref="Realm"/>.</summary>
    public interface IRealmObject
    {
    }

    public interface IRealmObjectBase
    {
        IRealmAccessor Accessor { get; }
    }

    /// <summary>Reads and writes a stored object's values.</summary>
    public interface IRealmAccessor
    {
    }

    public abstract class ManagedAccessor : IRealmAccessor
    {
    }

    /// <summary>Access to a stored object's values by property name.</summary>
    public class DynamicObjectApi
    {
    }
}

namespace Realms.Schema
{
    /// <summary>The stored shape of one class.</summary>
    public class ObjectSchema
    {
    }

    public class RealmSchema
    {
        internal static readonly HashSet<Type> DefaultTypes = new HashSet<Type>();

        /// <summary>Adds classes to the default schema.</summary>
        public static void AddDefaultTypes(IEnumerable<Type> types)
        {
            lock (DefaultTypes)
            {
                DefaultTypes.UnionWith(types);
            }
        }
    }
}

namespace Realms.Weaving
{
    public interface IRealmObjectHelper
    {
        void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults);
    }

    public interface ISettableManagedAccessor
    {
        void SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults);
    }
}

namespace Realms.Exceptions
{
    /// <summary>A realm file could not be opened or a write broke the store's rules.</summary>
    public class RealmException : Exception
    {
        public RealmException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
