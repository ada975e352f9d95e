using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	/// <summary>
	/// <para>This is the data class that is used to constructBannerInstructions. It's created when a new banner instruction is intercepted during navigation.</para><para></para>
	/// </summary>
	/// <java-name>
	/// com/mapbox/api/directions/v5/models/BannerInstructions
	/// </java-name>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerInstructions", DoNotGenerateAcw=true)]
	internal class BannerInstructionsInvoker : global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions {

		/// <summary>
		/// Java creates this wrapper when it returns a BannerInstructions of an unknown managed
		/// type. The transfer value decides who frees the handle.
		/// </summary>
		public BannerInstructionsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// The member table is keyed to the invoker type but uses the same Java class path, so
		/// lookups match the abstract class's methods.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerInstructions", typeof (BannerInstructionsInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The invoker reports its own type, so every call below dispatches virtually to the real
		/// Java subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// <para>Distance in meters remaining until this banner instruction triggers. i.e.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>double, distance remaining.</para>
		/// </returns>
		/// <java-name>
		/// distanceAlongGeometry
		/// </java-name>
		[global::Android.Runtime.Register ("distanceAlongGeometry", "()D", "GetDistanceAlongGeometryHandler")]
		public override unsafe double DistanceAlongGeometry ()
		{
			// The primitive double comes straight back with no reference to free. No null case
			// exists here.
			return _members.InstanceMethods.InvokeAbstractDoubleMethod ("distanceAlongGeometry.()D", this, null);
		}

		/// <summary>
		/// <para>A description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the primary text</para>
		/// </returns>
		/// <java-name>
		/// primary
		/// </java-name>
		[global::Android.Runtime.Register ("primary", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetPrimaryHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText Primary ()
		{
			// The local result is taken over with TransferLocalRef. Null means Java had no primary
			// text.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (_members.InstanceMethods.InvokeAbstractObjectMethod ("primary.()Lcom/mapbox/api/directions/v5/models/BannerText;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>A secondary description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the secondary text</para>
		/// </returns>
		/// <java-name>
		/// secondary
		/// </java-name>
		[global::Android.Runtime.Register ("secondary", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetSecondaryHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText Secondary ()
		{
			// Secondary may also be null, and callers should check before use.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (_members.InstanceMethods.InvokeAbstractObjectMethod ("secondary.()Lcom/mapbox/api/directions/v5/models/BannerText;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>An optional description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the sub text or null if not available</para>
		/// </returns>
		/// <java-name>
		/// sub
		/// </java-name>
		[global::Android.Runtime.Register ("sub", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetSubHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText Sub ()
		{
			// Sub is documented as null when not available, so null here is a normal outcome.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (_members.InstanceMethods.InvokeAbstractObjectMethod ("sub.()Lcom/mapbox/api/directions/v5/models/BannerText;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Convenience method for creating a modified copy of this class.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a new builder to create a new banner instruction</para>
		/// </returns>
		/// <java-name>
		/// toBuilder
		/// </java-name>
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder ToBuilder ()
		{
			// The builder starts with this instruction's values, so building it unchanged gives an
			// equal copy.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("toBuilder.()Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
