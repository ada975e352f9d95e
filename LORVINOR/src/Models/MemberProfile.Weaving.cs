/*
 * Gives MemberProfile the members that Realm expects of a stored object: a schema, a typed
 * accessor, state flags, a property-changed event, an object helper, a managed accessor and a BSON
 * serializer. IMemberProfileAccessor lists the ten persisted values, and its names match the
 * stored properties in the other part of the class. MemberProfileManagedAccessor implements each
 * of those values as an auto-property. The PropertyChanged event stores its handlers in the
 * propertyChanged field, and RaisePropertyChanged in the other part invokes that field, so the
 * enum-backed setters notify the subscribers attached here.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Options;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Realms.Weaving;
using PreserveAttribute = Realms.PreserveAttribute;


namespace LORVINOR.Models
{
    public partial class MemberProfile : IRealmObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged
    {
        [Obfuscation]
        public static ObjectSchema RealmSchema;

        private IMemberProfileAccessor _accessor;

        #region IRealmObject Implementation
        /// <summary>
        /// Reads the explicitly implemented base Accessor and casts it to the profile-specific
        /// interface. A null accessor yields null, and an accessor of any other type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private IMemberProfileAccessor Accessor => (IMemberProfileAccessor)((IRealmObjectBase)this).Accessor;
        /// <summary>
        /// This is an explicit interface implementation, reachable only through an IRealmObjectBase
        /// reference, which is why the property above casts this first.
        /// </summary>
        IRealmAccessor IRealmObjectBase.Accessor { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// XmlIgnore and IgnoreDataMember keep this property and the state properties below out of
        /// XML and data-contract serialization, so a serialized profile carries only its data.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [XmlIgnore, IgnoreDataMember]
        public bool IsValid { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [IgnoreDataMember, XmlIgnore]
        public bool IsFrozen { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [XmlIgnore, IgnoreDataMember]
        public Realm Realm { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [IgnoreDataMember, XmlIgnore]
        public ObjectSchema ObjectSchema { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [IgnoreDataMember, XmlIgnore]
        public DynamicObjectApi DynamicApi { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [XmlIgnore, IgnoreDataMember]
        public int BacklinksCount { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
        }
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Holds the handlers for PropertyChanged. It stays null until something subscribes, which
        /// is why RaisePropertyChanged calls it with the null-conditional operator.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        private event PropertyChangedEventHandler _propertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>
        /// Adding or removing a handler changes only the propertyChanged field, and that field is
        /// what the typed setters in the other part of the class invoke.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
			{
				propertyChanged += value;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
			{
				propertyChanged -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeForNotifications()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeFromNotifications()
        {
        }

        #endregion

        #region Schema Initialization

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Preserve]
        static MemberProfile()
        {
        }
		#endregion

		#nullable disable
		/// <summary>
		/// EditorBrowsable(Never) hides this helper from IntelliSense. Preserve(AllMembers) tells
		/// the linker to keep every member even when nothing references it statically.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class MemberProfileObjectHelper : IRealmObjectHelper
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
			{
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class MemberProfileManagedAccessor : ManagedAccessor, IMemberProfileAccessor
        {
            /// <summary>
            /// This property and the nine after it keep their values in memory, with names and
            /// types matching IMemberProfileAccessor one for one, so any property added there must
            /// be added here too.
            /// </summary>
            public string ID { get; set; }

            public byte[] ProfilePicture { get; set; }

            public string FitnessGoalString { get; set; }

            public string FitnessExperienceString { get; set; }

            public string WeightUnitString { get; set; }

            public string HeightUnitString { get; set; }

            /// <summary>
            /// Height and Weight are nullable doubles, so an unset measurement stays null rather
            /// than 0.
            /// </summary>
            public double? Height { get; set; }

            public double? Weight { get; set; }

            public string MotivationCode { get; set; }

            public string MotivationMessage { get; set; }
        }

        /// <summary>
        /// Derives from IRealmAccessor and declares one property per persisted value. Adding a
        /// stored property to MemberProfile means adding it here and in the managed accessor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        internal interface IMemberProfileAccessor : IRealmAccessor
        {
            string ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            byte[] ProfilePicture { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string FitnessGoalString { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string FitnessExperienceString { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string WeightUnitString { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string HeightUnitString { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            double? Height { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            double? Weight { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string MotivationCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string MotivationMessage { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        }
        #nullable restore

        /// <summary>
        /// Connects MemberProfile to MongoDB BSON through RealmObjectSerializerBase. The overrides
        /// cover writing a whole value and reading it one field, array element or nested document
        /// at a time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class MemberProfileSerializer : RealmObjectSerializerBase<MemberProfile>
        {
            public override string SchemaName { [MethodImpl(MethodImplOptions.NoInlining)] get; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, MemberProfile value)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void ReadValue(MemberProfile instance, string name, BsonDeserializationContext context)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void ReadArrayElement(MemberProfile instance, string name, BsonDeserializationContext context)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void ReadDocumentField(MemberProfile instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }
    }
}
