/*
 * Exposes a Java Gson type-adapter factory class to .NET through JNI peer bindings. The static
 * Create asks Java for a ready-made factory. The abstract Create(Gson, TypeToken) is the per-type
 * hook that Gson calls. When Java calls create on a managed subclass, the connector named in the
 * Register attribute supplies a cached delegate to n_Create…, which wraps the raw handles and
 * forwards to the override. Java instances with no managed subclass are represented by
 * GeocodingAdapterFactoryInvoker, whose override calls back into Java; each class keeps its own
 * _members cache of the Java class and method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Geocoding.V5.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingAdapterFactory']"
	[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingAdapterFactory", DoNotGenerateAcw=true)]
	public abstract class GeocodingAdapterFactory : Java.Lang.Object, global::GoogleGson.ITypeAdapterFactory {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared _members peer type; `new` hides
		/// the inherited member so lookups through this type resolve this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this binding stands for, so it can tell a plain wrapper apart from a managed
		/// subclass when dispatching virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds an existing Java reference; transfer says whether this wrapper takes over (and
		/// later releases) the reference or only borrows it.
		/// </summary>
		protected GeocodingAdapterFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingAdapterFactory']/constructor[@name='GeocodingAdapterFactory' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GeocodingAdapterFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object may already be bound before this body runs, for example when Java
			// itself created the instance; returning keeps that handle instead of creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Start allocates the Java object for this.GetType(), SetHandle binds it and takes
				// over the local reference, and Finish runs the Java no-argument constructor;
				// Handle must be set before the constructor runs so callbacks into managed
				// overrides can find this wrapper.
				var __ret = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingAdapterFactory']/method[@name='create' and count(parameter)=0]"
		[Register ("create", "()Lcom/google/gson/TypeAdapterFactory;", "")]
		public static unsafe global::GoogleGson.ITypeAdapterFactory Create ()
		{
			// The id is the Java method name plus its JNI signature; _members resolves the method
			// ID once under this key and reuses it on later calls.
			const string __id = "create.()Lcom/google/gson/TypeAdapterFactory;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef makes the wrapper own, and later release, the returned local
				// reference; a null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.ITypeAdapterFactory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Created on first request and then reused, so every native registration for subclasses
		/// shares one delegate.
		/// </summary>
		static Delegate cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the abstract Create, the runtime calls this when it
		/// binds Java's native create method to a managed subclass.
		/// </summary>
		static Delegate GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler ()
		{
			if (cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ == null)
				cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_);
			return cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_;
		}

		/// <summary>
		/// Entry point for Java calling create on a managed subclass: the handles are only borrowed
		/// for the call (DoNotTransfer), and the result is handed back as a new local reference
		/// that Java takes over.
		/// </summary>
		static IntPtr n_Create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingAdapterFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::GoogleGson.Gson> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = global::Java.Lang.Object.GetObject<global::GoogleGson.Reflect.TypeToken> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Create (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingAdapterFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='com.google.gson.Gson'] and parameter[2][@type='com.google.gson.reflect.TypeToken']]"
		[Register ("create", "(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;", "GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler")]
		public abstract global::GoogleGson.TypeAdapter? Create (global::GoogleGson.Gson? p0, global::GoogleGson.Reflect.TypeToken? p1);

		/// <summary>
		/// Shared by every call in this class; XAPeerMembers ties the Java class name to this
		/// managed type so overrides in subclasses are detected.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingAdapterFactory", typeof (GeocodingAdapterFactory));
	}

	/// <summary>
	/// Concrete wrapper for Java factory objects that reach .NET without a managed subclass; it
	/// implements Create by calling the Java method.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingAdapterFactory", DoNotGenerateAcw=true)]
	internal class GeocodingAdapterFactoryInvoker : GeocodingAdapterFactory {

		public GeocodingAdapterFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingAdapterFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='com.google.gson.Gson'] and parameter[2][@type='com.google.gson.reflect.TypeToken']]"
		[Register ("create", "(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;", "GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler")]
		public override unsafe global::GoogleGson.TypeAdapter Create (global::GoogleGson.Gson? p0, global::GoogleGson.Reflect.TypeToken? p1)
		{
			const string __id = "create.(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// A virtual JNI call, so the Java object's own create implementation runs; null
				// arguments go as null Java references (IntPtr.Zero).
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Keyed to the invoker type rather than the abstract base, so the runtime treats this
		/// wrapper as the plain binding and calls Java directly.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingAdapterFactory", typeof (GeocodingAdapterFactoryInvoker));
	}

}
