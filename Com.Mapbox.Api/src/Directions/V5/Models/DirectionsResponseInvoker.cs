/*
 * Wraps a Java directions-response object that has no managed subclass, so the abstract getters
 * can be called from managed code. Each override builds a "name.signature" id, calls the Java
 * method virtually through this class's members table, and takes ownership of the returned local
 * reference. Strings are copied into managed strings, the routes list is wrapped as an IList, and
 * toBuilder's result becomes a managed Builder.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsResponse", DoNotGenerateAcw=true)]
	internal class DirectionsResponseInvoker : DirectionsResponse {

		/// <summary>
		/// Members table keyed to the invoker type; it hides the one declared on
		/// DirectionsResponse.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsResponse", typeof (DirectionsResponseInvoker));

		public DirectionsResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public override unsafe string Code ()
		{
			const string __id = "code.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef lets GetString release the Java string reference once it has been
			// copied.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public override unsafe string Message ()
		{
			const string __id = "message.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("routes", "()Ljava/util/List;", "GetRoutesHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> Routes ()
		{
			const string __id = "routes.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The Java list is wrapped rather than copied element by element, and the wrapper
			// takes over the returned reference.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned Java builder. A Java object with no managed subclass is expected
			// to surface through BuilderInvoker.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("uuid", "()Ljava/lang/String;", "GetUuidHandler")]
		public override unsafe string Uuid ()
		{
			const string __id = "uuid.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
