/*
 * Binds the Java geocoding response model and its nested builder for .NET through JNI.
 * GeocodingResponse offers static entry points (InvokeBuilder, FromJson, TypeAdapter) that call
 * Java statics, abstract accessors for attribution, features, query, type and toBuilder, and a
 * concrete virtual ToJson. Each overridable member has a lazily cached connector delegate and an
 * n_ callback, so Java can reach overrides in a managed subclass; strings and lists are converted
 * at the boundary in both directions. GeocodingResponseInvoker and BuilderInvoker implement the
 * abstract members by calling the Java methods, and each class keeps its own _members cache of its
 * Java class and method IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Geocoding.V5.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']"
	[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingResponse", DoNotGenerateAcw=true)]
	public abstract class GeocodingResponse : Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder InvokeBuilder ()
		{
			// Static Java builder() taking no arguments; the key pairs the name with the JNI
			// signature so the method ID is looked up once and cached.
			const string __id = "builder.()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The Java builder is wrapped as the abstract managed Builder; a Java object with
				// no managed subclass is represented by BuilderInvoker.
				return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse;", "")]
		public static unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse FromJson (string? p0)
		{
			// Parsing happens entirely in the Java fromJson, so malformed input fails there and
			// surfaces as a Java exception.
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse;";
			// Copies the managed string into a new Java string local reference; a null argument
			// gives a null reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs even when the Java call throws, so the temporary string reference is always
				// released and repeated calls do not build up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter? TypeAdapter (global::GoogleGson.Gson? p0)
		{
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Gson wrapper's own handle is passed as-is and not released afterwards,
				// because this method does not own it; a null Gson is sent as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Unlike FromJson, the result is not asserted non-null, so a null Java adapter
				// reaches the caller as null.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Per-class cache of the Java class and method IDs used by every call in
		/// GeocodingResponse; it is declared before the members that read it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingResponse", typeof (GeocodingResponse));
		/// <summary>
		/// Raw JNI class handle for this Java class; `new` hides the inherited member.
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
		/// ThresholdClass and ThresholdType let the runtime tell a plain wrapper of this Java class
		/// apart from a managed subclass when choosing virtual or direct dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java response; transfer decides whether the wrapper owns the
		/// reference.
		/// </summary>
		protected GeocodingResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/constructor[@name='GeocodingResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GeocodingResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java-side creation may already have bound a handle, so the body skips allocating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Allocation, binding and the Java constructor run in this order so the handle
				// exists before the Java constructor can call back into managed overrides.
				var __ret = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the attribution connector once and caches it in cb_attribution; the Register
		/// attribute on Attribution names this method.
		/// </summary>
		static Delegate GetAttributionHandler ()
		{
			if (cb_attribution == null)
				cb_attribution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Attribution);
			return cb_attribution;
		}

		static IntPtr n_Attribution (IntPtr jnienv, IntPtr native__this)
		{
			// Java borrows the receiver handle for the call only, so the wrapper lookup does not
			// take ownership.
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result becomes a new Java string local reference for Java to take over;
			// a null result becomes a null reference.
			return JNIEnv.NewString (__this.Attribution ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetFeaturesHandler ()
		{
			if (cb_features == null)
				cb_features = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Features);
			return cb_features;
		}

		static IntPtr n_Features (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the managed IList returned by the override into a java.util.List local
			// reference that Java receives as the features() result.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.Features ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetQueryHandler ()
		{
			if (cb_query == null)
				cb_query = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Query);
			return cb_query;
		}

		static IntPtr n_Query (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same as n_Features but uses the string-typed list helper, because query() is exposed
			// as IList<string>.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Query ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The builder returned by the override is handed back as a new local reference; a null
			// builder gives a null reference.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector cache for the concrete ToJson; it is declared apart from the others at the
		/// bottom, but it is used the same way.
		/// </summary>
		static Delegate cb_toJson;
#pragma warning disable 0169
		/// <summary>
		/// ToJson is virtual rather than abstract, so this handler lets Java reach a managed
		/// subclass override while plain wrappers still call Java directly.
		/// </summary>
		static Delegate GetToJsonHandler ()
		{
			if (cb_toJson == null)
				cb_toJson = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJson);
			return cb_toJson;
		}

		static IntPtr n_ToJson (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ToJson ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='toJson' and count(parameter)=0]"
		[Register ("toJson", "()Ljava/lang/String;", "GetToJsonHandler")]
		public virtual unsafe string? ToJson ()
		{
			const string __id = "toJson.()Ljava/lang/String;";
			try {
				// When this is a managed subclass, the call goes to Java non-virtually on this
				// class, so an override that calls base.ToJson reaches Java's implementation
				// instead of recursing into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and releases the local reference; a
				// null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the connector for type(), used only when a managed subclass overrides
		/// Type.
		/// </summary>
		static Delegate GetTypeHandler ()
		{
			if (cb_type == null)
				cb_type = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Type);
			return cb_type;
		}

		static IntPtr n_Type (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null managed result becomes a null Java string reference.
			return JNIEnv.NewString (__this.Type ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector caches for the abstract accessors: each stays null until its Get…Handler first
		/// runs, then keeps the delegate for later registrations.
		/// </summary>
		static Delegate cb_attribution;
		static Delegate cb_features;
		static Delegate cb_query;
		static Delegate cb_toBuilder;
		static Delegate cb_type;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='attribution' and count(parameter)=0]"
		[Register ("attribution", "()Ljava/lang/String;", "GetAttributionHandler")]
		public abstract string? Attribution ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='features' and count(parameter)=0]"
		[Register ("features", "()Ljava/util/List;", "GetFeaturesHandler")]
		public abstract System.Collections.IList? Features ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='query' and count(parameter)=0]"
		[Register ("query", "()Ljava/util/List;", "GetQueryHandler")]
		public abstract System.Collections.Generic.IList<string>? Query ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetToBuilderHandler")]
		public abstract Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? ToBuilder ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public abstract string? Type ();

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']"
		[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : Java.Lang.Object {

			/// <summary>
			/// Nested Java class names use `$`, so this cache targets the builder class rather than
			/// the response class.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder", typeof (Builder));
			/// <summary>
			/// Raw JNI handle of the builder's Java class.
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
			/// ThresholdClass and ThresholdType are used as in the outer class, to distinguish a
			/// plain builder wrapper from a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder reference with the given ownership.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/constructor[@name='GeocodingResponse.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already bound means Java created this builder, so the body does
				// not allocate another.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Allocates, binds, then runs the Java constructor, in the same order as the
					// outer class and for the same reason.
					var __ret = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for the one-string attribution setter; it is filled on first
			/// request.
			/// </summary>
			static Delegate cb_attribution_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAttribution_Ljava_lang_String_Handler ()
			{
				if (cb_attribution_Ljava_lang_String_ == null)
					cb_attribution_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Attribution_Ljava_lang_String_);
				return cb_attribution_Ljava_lang_String_;
			}

			static IntPtr n_Attribution_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the borrowed Java string into a managed string; a null reference gives
				// null.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The setter's returned builder goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Attribution (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Connector cache for build(), filled on first request.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The built response from the override is returned to Java as a local reference;
				// null stays null.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Connector cache for the features-list setter.
			/// </summary>
			static Delegate cb_features_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetFeatures_Ljava_util_List_Handler ()
			{
				if (cb_features_Ljava_util_List_ == null)
					cb_features_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Features_Ljava_util_List_);
				return cb_features_Ljava_util_List_;
			}

			static IntPtr n_Features_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the incoming java.util.List as a managed IList without taking ownership,
				// because Java keeps the reference for the duration of the call.
				System.Collections.IList? p0 = (System.Collections.IList?) global::Android.Runtime.JavaList.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Features (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Connector cache for the query-list setter.
			/// </summary>
			static Delegate cb_query_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetQuery_Ljava_util_List_Handler ()
			{
				if (cb_query_Ljava_util_List_ == null)
					cb_query_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Query_Ljava_util_List_);
				return cb_query_Ljava_util_List_;
			}

			static IntPtr n_Query_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same as the features setter, but wraps the list as IList<string>.
				System.Collections.Generic.IList<string>? p0 = (System.Collections.Generic.IList<string>?) global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Query (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='attribution' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("attribution", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetAttribution_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Attribution (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse;", "GetBuildHandler")]
			public abstract Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse? Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='features' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("features", "(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetFeatures_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Features (System.Collections.IList? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='query' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("query", "(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetQuery_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Query (System.Collections.Generic.IList<string>? p0);

		}

		/// <summary>
		/// Concrete builder wrapper for Java builders with no managed subclass; each setter calls
		/// the Java method with a temporary argument reference and wraps the builder that Java
		/// returns.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			/// <summary>
			/// Invoked by the runtime with the handle of an existing Java builder.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='attribution' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("attribution", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetAttribution_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Attribution (string? p0)
			{
				const string __id = "attribution.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;";
				// Temporary Java copy of the attribution string; null gives a null reference.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the temporary string whether or not the Java call succeeded.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse? Build ()
			{
				const string __id = "build.()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse;";
				try {
					// Virtual JNI call, so the Java builder's own build implementation runs; the
					// result may be null.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='features' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("features", "(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetFeatures_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Features (System.Collections.IList? p0)
			{
				const string __id = "features.(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;";
				// Gives Java a java.util.List local reference for p0; this method owns that
				// reference and deletes it in the finally block below.
				IntPtr native_p0 = global::Android.Runtime.JavaList.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the list reference created for the call, even on failure.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse.Builder']/method[@name='query' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("query", "(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetQuery_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? Query (System.Collections.Generic.IList<string>? p0)
			{
				const string __id = "query.(Ljava/util/List;)Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;";
				// Converts the managed IList<string> to a java.util.List local reference for the
				// call.
				IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary list reference; unlike the features setter, the
					// returned builder is not asserted non-null.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Keyed to BuilderInvoker, so calls through this wrapper go straight to Java.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder", typeof (BuilderInvoker));
		}

	}

	/// <summary>
	/// Concrete wrapper for Java responses that reach .NET without a managed subclass; each
	/// override makes a virtual JNI call to the matching Java accessor and converts the result.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/GeocodingResponse", DoNotGenerateAcw=true)]
	internal class GeocodingResponseInvoker : GeocodingResponse {

		/// <summary>
		/// Called by the runtime to wrap an existing Java response handle.
		/// </summary>
		public GeocodingResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='attribution' and count(parameter)=0]"
		[Register ("attribution", "()Ljava/lang/String;", "GetAttributionHandler")]
		public override unsafe string? Attribution ()
		{
			const string __id = "attribution.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Copies the returned Java string into a managed string and releases its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='features' and count(parameter)=0]"
		[Register ("features", "()Ljava/util/List;", "GetFeaturesHandler")]
		public override unsafe System.Collections.IList? Features ()
		{
			const string __id = "features.()Ljava/util/List;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned java.util.List as a managed IList that takes over the local
				// reference; a null Java list gives null.
				return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='query' and count(parameter)=0]"
		[Register ("query", "()Ljava/util/List;", "GetQueryHandler")]
		public override unsafe System.Collections.Generic.IList<string>? Query ()
		{
			const string __id = "query.()Ljava/util/List;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// String-typed list wrapper for query(); it takes ownership of the returned
				// reference in the same way.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder? ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/geocoding/v5/models/GeocodingResponse$Builder;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the Java builder that toBuilder() returns; a plain Java builder is
				// represented by BuilderInvoker.
				return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Geocoding.V5.Models.GeocodingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='GeocodingResponse']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public override unsafe string? Type ()
		{
			const string __id = "type.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Same string conversion as Attribution, for the type() value.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Keyed to GeocodingResponseInvoker so the runtime treats this wrapper as the plain
		/// binding and calls Java directly.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/geocoding/v5/models/GeocodingResponse", typeof (GeocodingResponseInvoker));
	}

}
