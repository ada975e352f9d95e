/*
 * Lets managed code call a Java VoiceInstructions object through JNI. Each accessor override looks
 * up its Java method by name and signature in the shared _members table and invokes it on this
 * instance. The returned local reference is then turned into a managed string, Java.Lang.Double or
 * Builder, and ownership of that reference is handed to the conversion. The constructor only
 * adopts an existing Java handle and creates no new Java object.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mapbox.Api.Directions.V5.Models
{
    [Register("com/mapbox/api/directions/v5/models/VoiceInstructions", DoNotGenerateAcw = true)]
    internal class VoiceInstructionsInvoker : VoiceInstructions
    {
        /// <summary>
        /// Keyed by the Java class name, this table resolves the method IDs that every accessor
        /// below uses; "new" hides the base class's table so that lookups go through this type.
        /// </summary>
        internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/VoiceInstructions", typeof (VoiceInstructionsInvoker));

        public override JniPeerMembers JniPeerMembers => _members;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// The transfer value tells the wrapper whether to take over, copy or leave alone the JNI
        /// reference passed in handle.
        /// </summary>
        public VoiceInstructionsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        [Register("announcement", "()Ljava/lang/String;", "GetAnnouncementHandler")]
        public override unsafe string Announcement ()
        {
            return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("announcement.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("distanceAlongGeometry", "()Ljava/lang/Double;", "GetDistanceAlongGeometryHandler")]
        public override unsafe Java.Lang.Double DistanceAlongGeometry ()
        {
            // The distance arrives as a boxed java.lang.Double rather than a primitive, so callers
            // must unwrap it themselves.
            return Java.Lang.Object.GetObject<Java.Lang.Double>(_members.InstanceMethods.InvokeAbstractObjectMethod ("distanceAlongGeometry.()Ljava/lang/Double;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("ssmlAnnouncement", "()Ljava/lang/String;", "GetSsmlAnnouncementHandler")]
        public override unsafe string SsmlAnnouncement ()
        {
            return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("ssmlAnnouncement.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("toBuilder", "()Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetToBuilderHandler")]
        public override unsafe VoiceInstructions.Builder ToBuilder ()
        {
            return Java.Lang.Object.GetObject<VoiceInstructions.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod ("toBuilder.()Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
