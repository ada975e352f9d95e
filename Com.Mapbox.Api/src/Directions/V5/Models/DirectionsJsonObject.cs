/*
 * Lets C# create the Java class DirectionsJsonObject and call its toJson() method. A C# subclass
 * can also override ToJson, and Java's toJson() then reaches that override through
 * GetToJsonHandler and n_ToJson.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsJsonObject']"
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsJsonObject", DoNotGenerateAcw=true)]
	public partial class DirectionsJsonObject : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Class handle resolved through _members, hiding the inherited member.
		/// </summary>
		internal static
		new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the base class tell this binding from a C# subclass
		/// of it.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DirectionsJsonObject (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsJsonObject']/constructor[@name='DirectionsJsonObject' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DirectionsJsonObject () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a handle is already bound.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// SetHandle binds this wrapper between the start and finish of Java construction.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for toJson(), built once by GetToJsonHandler.
		/// </summary>
		static Delegate cb_toJson;
#pragma warning disable 0169
		static Delegate GetToJsonHandler ()
		{
			if (cb_toJson == null)
				cb_toJson = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJson);
			return cb_toJson;
		}

		/// <summary>
		/// Finds the C# peer, calls ToJson and returns the result as a new Java string; null
		/// becomes a zero handle.
		/// </summary>
		static IntPtr n_ToJson (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToJson ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsJsonObject']/method[@name='toJson' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toJson", "()Ljava/lang/String;", "GetToJsonHandler")]
		public virtual unsafe string ToJson ()
		{
			const string __id = "toJson.()Ljava/lang/String;";
		
			// For a C# subclass, the call is made nonvirtually on this Java class, so
			// base.ToJson() runs the Java code instead of looping back through n_ToJson.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// JNI member table for DirectionsJsonObject, used for the class handle and every call
		/// above.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsJsonObject", typeof (global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject));
	}
}
#pragma warning restore 1591
