/*
 * Exposes a Java map-matching response model and its nested builder to C#, with calls running in
 * both directions. Calls from C# go through the invoker classes, which look up a Java method by
 * name and JNI signature in a static _members table, call it on the wrapped Java object and wrap
 * the returned reference as a managed object or string. Calls from Java into a C# subclass run the
 * other way: each Register attribute names a Get...Handler connector that supplies a cached
 * delegate to an n_ method, which recovers the managed instance and returns its result as a local
 * JNI reference. The builder uses the same two paths, and each of its setters returns a builder.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Mapbox.Api.Matching.V5.Models {
	/// <summary>
	/// The map matching response contains a list of MapMatchingMatching objects (valid for 
	/// version 5 of the API), each containing a list of MapMatchingRoutes.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']"
	[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingResponse", DoNotGenerateAcw=true)]
	public abstract class MapMatchingResponse : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Cached delegates for the four Java-to-C# callbacks of this class (code, matchings,
		/// message, toBuilder); each stays null until its connector first runs and is never reset,
		/// so later registrations reuse it.
		/// </summary>
		static Delegate cb_code;
		static Delegate cb_matchings;
		static Delegate cb_message;
		static Delegate cb_toBuilder;
		/// <summary>The reply status.</summary>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='code' and count(parameter)=0]"
		[Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public abstract string Code ();

		/// <summary>
		/// JNI handle of the Java class itself, read from the member table; "new" hides the
		/// inherited member of the same name so this type reports its own class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns this type's member table so inherited plumbing resolves method IDs against this
		/// Java class; the invoker overrides it again with its own table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle this binding stands for, taken from the same _members table as
		/// ThresholdType so the two always describe one class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type recorded in the member table, used by the Java.Lang.Object plumbing
		/// together with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// This empty constructor is used to support subclassing.
		protected MapMatchingResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The map matching response contains a list of MapMatchingMatching objects (valid for 
		/// version 5 of the API), each containing a list of MapMatchingRoutes.
		/// </summary>
		/// <since version="5.2.0" />
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/constructor[@name='MapMatchingResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MapMatchingResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime attaches this instance to an existing
			// Java object; creating a second Java object then would orphan the first, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() rather than the base type lets a C# subclass get a Java object of its own
			// registered Java type, so calls made from Java reach its overrides.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef hands the new local reference to this wrapper, which takes over its
			// release. This must come before the next step, because the Java constructor runs on
			// this instance's handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the parameterless Java constructor, signature ()V, on the object created above.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>Build a new MapMatchingResponse object.</summary>
		/// <returns>a Build.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder InvokeBuilder ()
		{
			// Lookup key of the form name.signature for the static Java builder() method.
			const string __id = "builder.()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;";
			// Static call with no arguments; the result is a local reference to a new Java
			// builder.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Builder is abstract, so the object wrapped here is a concrete subtype that forwards
			// its calls to the Java builder; TransferLocalRef moves ownership of the reference to
			// that wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector named in the Register attribute of Code(); the runtime calls it when
		/// registering native methods for a C# subclass, and the delegate it returns is what Java
		/// invokes for code().
		/// </summary>
		private static Delegate GetCodeHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_Code so managed exceptions are handled
			// before control returns across the JNI boundary; the delegate is built once and kept
			// in cb_code.
			if (cb_code == null)
				cb_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Code);
			return cb_code;
		}

		/// <summary>
		/// Entry point Java calls for code(): jnienv is the JNI environment and native__this the
		/// Java object the method was called on.
		/// </summary>
		private static IntPtr n_Code (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference to the receiver belongs to the Java caller, so
			// the managed wrapper must not release it.
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the subclass's Code() and converts the managed string into a new Java string,
			// whose local reference becomes the result seen by Java.
			return JNIEnv.NewString (__this.Code ());
		}

		/// <summary>Create MapMatchingResponse from a json string.</summary>
		/// <param name="json">A json formatted string to convert back to  MapMatchingResponse.</param>
		/// <returns>A MapMatchingResponse created from a json string.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse;", "")]
		public static unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse FromJson (string p0)
		{
			// Lookup key for the static fromJson(String) method, which returns a response object.
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse;";
			// The managed json text becomes a Java string held as a local reference owned by this
			// method, released in the finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-element argument array on the stack; it lives only for this call and needs
				// no freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Static call, so no receiver is passed; the Java method receives the string
				// created above.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The local reference to the result is handed over with TransferLocalRef; since
				// the requested type is abstract, the wrapper is a concrete forwarding subtype.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releasing in finally frees the argument string whether the Java call returns or
				// throws; the result has already been wrapped by the time this runs.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for Matchings(), cached in cb_matchings in the same way as GetCodeHandler.
		/// </summary>
		private static Delegate GetMatchingsHandler ()
		{
			if (cb_matchings == null)
				cb_matchings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Matchings);
			return cb_matchings;
		}

		/// <summary>
		/// Entry point Java calls for matchings() on a C# subclass.
		/// </summary>
		private static IntPtr n_Matchings (IntPtr jnienv, IntPtr native__this)
		{
			// The receiver reference stays owned by the Java caller, hence DoNotTransfer.
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list from the override is turned into a local Java list handle, which
			// Java receives as the List result.
			return JavaList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching>.ToLocalJniHandle (__this.Matchings ());
		}

		/// <summary>List of MapMatchingMatching.</summary>
		/// <returns>the value for the matchings property.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='matchings' and count(parameter)=0]"
		[Register ("matchings", "()Ljava/util/List;", "GetMatchingsHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> Matchings ();

		/// <summary>
		/// Connector for Message(), cached in cb_message.
		/// </summary>
		private static Delegate GetMessageHandler ()
		{
			if (cb_message == null)
				cb_message = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Message);
			return cb_message;
		}

		/// <summary>
		/// Entry point Java calls for message() on a C# subclass.
		/// </summary>
		private static IntPtr n_Message (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed message string becomes a new Java string returned to the caller as a
			// local reference.
			return JNIEnv.NewString (__this.Message ());
		}

		/// <summary>Human-readable error messages.</summary>
		/// <returns>the value for the message property.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='message' and count(parameter)=0]"
		[Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public abstract string Message ();

		/// <summary>
		/// Connector for ToBuilder(), cached in cb_toBuilder.
		/// </summary>
		private static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Entry point Java calls for toBuilder() on a C# subclass.
		/// </summary>
		private static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed builder returned by the override into a local JNI reference to
			// its Java object for the caller.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}

		/// <summary>toBuilder.</summary>
		/// <returns>a Builder.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder ToBuilder ();

		/// <summary>TypeAdapter.</summary>
		/// <param name="p0">The Gson instance.</param>
		/// <returns>The create TypeAdapter method.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// Lookup key for the static typeAdapter(Gson) method.
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Gson is passed to Java as IntPtr.Zero; otherwise the wrapper's existing
			// handle is passed without creating a new reference, so unlike FromJson there is
			// nothing to release afterwards.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Static call with the single Gson argument; the result is a local reference to a Gson
			// TypeAdapter.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// TransferLocalRef moves ownership of the returned reference to the new TypeAdapter
			// wrapper.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Member table shared by this class's methods for looking up Java method IDs by name and
		/// signature; XAPeerMembers ties it to the Java class name given here and to this managed
		/// type, and it is created once when the type is initialized.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingResponse", typeof (MapMatchingResponse));

		/// <summary>
		/// A Builder used to construct a MapMatchingResponse.
		/// </summary>
		/// <since version="5.2.0" />
		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']"
		[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingResponse$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Cached delegates for the builder's Java-to-C# callbacks: build() and the three
			/// setters code, matchings and message, each filled by its connector on first request.
			/// </summary>
			static Delegate cb_build;
			static Delegate cb_code_Ljava_lang_String_;
			static Delegate cb_matchings_Ljava_util_List_;
			static Delegate cb_message_Ljava_lang_String_;
			/// <summary>Build a new MapMatchingResponse object.</summary>
			/// <returns>a Build.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse Build ();

			/// <summary>
			/// JNI handle of the Java builder class, hiding the inherited member of the same name.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns the builder's own member table so lookups resolve against the Java builder
			/// class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java builder class handle, from the same table as ThresholdType.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type recorded in the builder's member table.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// This empty constructor is used to support subclassing.
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// A Builder used to construct a MapMatchingResponse.
			/// </summary>
			/// <since version="5.2.0" />
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/constructor[@name='MapMatchingResponse.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An attached Java object means the runtime is wrapping an existing builder, so no
				// new one is created.
				if (Handle != IntPtr.Zero)
					return;

				// GetType() lets a C# subclass of Builder get a Java object of its own registered
				// type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The wrapper takes over the new local reference; this must precede the
				// constructor call, which runs on this handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java builder's parameterless constructor.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Connector for Build(), caching the delegate in cb_build.
			/// </summary>
			private static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Entry point Java calls for build() on a C# builder subclass.
			/// </summary>
			private static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The response built by the override is returned to Java as a local reference to
				// its Java object.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			/// <summary>
			/// Connector for the code(String) setter, cached in cb_code_Ljava_lang_String_.
			/// </summary>
			private static Delegate GetCode_Ljava_lang_String_Handler ()
			{
				if (cb_code_Ljava_lang_String_ == null)
					cb_code_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Code_Ljava_lang_String_);
				return cb_code_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for code(String); native_p0 is the Java string argument.
			/// </summary>
			private static IntPtr n_Code_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument is copied into a managed string with DoNotTransfer, since the Java
				// caller still owns that reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the override goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.Code (p0));
			}

			/// <summary>The reply status.</summary>
			/// <param name="p0">The reply status.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='code' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Code (string p0);

			/// <summary>
			/// Connector for the matchings(List) setter.
			/// </summary>
			private static Delegate GetMatchings_Ljava_util_List_Handler ()
			{
				if (cb_matchings_Ljava_util_List_ == null)
					cb_matchings_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Matchings_Ljava_util_List_);
				return cb_matchings_Ljava_util_List_;
			}

			/// <summary>
			/// Entry point for matchings(List); native_p0 is the Java list argument.
			/// </summary>
			private static IntPtr n_Matchings_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// JavaList wraps the incoming Java list as an IList; DoNotTransfer leaves the
				// reference owned by the Java caller.
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> p0 = JavaList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// Passes the wrapped list to the override and returns the resulting builder to
				// Java.
				return JNIEnv.ToLocalJniHandle (__this.Matchings (p0));
			}

			/// <summary>List of MapMatchingMatching.</summary>
			/// <param name="p0">The list of MapMatchingMatching.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='matchings' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.matching.v5.models.MapMatchingMatching&gt;']]"
			[Register ("matchings", "(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetMatchings_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Matchings (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> p0);

			/// <summary>
			/// Connector for the message(String) setter.
			/// </summary>
			private static Delegate GetMessage_Ljava_lang_String_Handler ()
			{
				if (cb_message_Ljava_lang_String_ == null)
					cb_message_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Message_Ljava_lang_String_);
				return cb_message_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for message(String); native_p0 is the Java string argument.
			/// </summary>
			private static IntPtr n_Message_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the Java string argument without taking ownership of its reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the override goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.Message (p0));
			}

			/// <summary>Human-readable error messages.</summary>
			/// <param name="p0">The Human-readable error messages.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='message' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Message (string p0);

			/// <summary>
			/// Member table used by every Builder method to look up Java builder methods by name
			/// and signature.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingResponse$Builder", typeof (MapMatchingResponse.Builder));

		}
		/// <summary>
		/// Concrete builder wrapper registered under the same Java class name as Builder; it
		/// forwards each abstract builder method to the wrapped Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingResponse$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {
			/// <summary>
			/// Wraps an existing Java builder; transfer says whether this wrapper takes over the
			/// given reference.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returns the invoker's own table, so its calls resolve through the member table
			/// declared below.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Managed type recorded in the invoker's table.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// "new" hides Builder._members; this table is tied to the BuilderInvoker type.
			/// </summary>
			internal static readonly new JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingResponse$Builder", typeof (BuilderInvoker));

			/// <summary>Build a new MapMatchingResponse object.</summary>
			/// <returns>a Build.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse Build ()
			{
				// Lookup key for the Java build() method.
				const string __id = "build.()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse;";
				// InvokeAbstractObjectMethod makes a virtual call on the Java object, so the Java
				// subclass's implementation of the abstract build() runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the resulting response; TransferLocalRef gives the wrapper ownership of
				// the returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>The reply status.</summary>
			/// <param name="p0">The reply status.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='code' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Code (string p0)
			{
				// Lookup key for the code(String) setter.
				const string __id = "code.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;";
				// The status string becomes a Java string held as a local reference owned by this
				// method.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One-element stack argument array holding the Java string.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Virtual call so the Java builder's own code(String) runs.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The returned Java builder is wrapped, taking over the returned reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the argument string in finally, whether the call returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>List of MapMatchingMatching.</summary>
			/// <param name="p0">The list of MapMatchingMatching.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='matchings' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.matching.v5.models.MapMatchingMatching&gt;']]"
			[Register ("matchings", "(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetMatchings_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Matchings (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> p0)
			{
				// Lookup key for the matchings(List) setter.
				const string __id = "matchings.(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;";
				// Obtains a local Java list handle for the managed list; this method owns it until
				// the finally block.
				IntPtr native_p0 = JavaList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching>.ToLocalJniHandle (p0);
				try {
					// One-element stack argument array holding the list handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Virtual call so the Java builder's own matchings(List) runs.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The returned Java builder is wrapped, taking over the returned reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the list handle in finally, on both success and failure.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>Human-readable error messages.</summary>
			/// <param name="p0">The Human-readable error messages.</param>
			/// <returns>a Builder.</returns>
			/// <since version="5.2.0" />
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse.Builder']/method[@name='message' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder Message (string p0)
			{
				// Lookup key for the message(String) setter.
				const string __id = "message.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;";
				// The message becomes a Java string held as a local reference owned by this
				// method.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One-element stack argument array holding the Java string.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Virtual call so the Java builder's own message(String) runs.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The returned Java builder is wrapped, taking over the returned reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the argument string in finally, on both success and failure.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}

	/// <summary>
	/// Concrete wrapper for Java response objects seen as the abstract MapMatchingResponse, for
	/// example results of FromJson or Build; each accessor forwards to the Java object.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingResponse", DoNotGenerateAcw=true)]
	internal class MapMatchingResponseInvoker : MapMatchingResponse {
		/// <summary>
		/// Wraps an existing Java response; transfer says whether the wrapper takes over the
		/// reference.
		/// </summary>
		public MapMatchingResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the invoker's own table so its accessors resolve through the table below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Managed type recorded in the invoker's table.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// "new" hides the base class's table; this one is tied to the invoker type.
		/// </summary>
		internal static readonly new JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingResponse", typeof (MapMatchingResponseInvoker));

		/// <summary>The reply status.</summary>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='code' and count(parameter)=0]"
		[Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public override unsafe string Code ()
		{
			// Lookup key for the Java code() accessor.
			const string __id = "code.()Ljava/lang/String;";
			// Virtual call on the Java object, so its own code() implementation runs.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Converts the returned Java string to a managed string; TransferLocalRef releases the
			// local reference once it is read.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>List of MapMatchingMatching.</summary>
		/// <returns>the value for the matchings property.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='matchings' and count(parameter)=0]"
		[Register ("matchings", "()Ljava/util/List;", "GetMatchingsHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> Matchings ()
		{
			// Lookup key for the Java matchings() accessor.
			const string __id = "matchings.()Ljava/util/List;";
			// Virtual call on the Java object's matchings().
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// JavaList wraps the returned Java list as an IList and takes over its local
			// reference.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>Human-readable error messages.</summary>
		/// <returns>the value for the message property.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='message' and count(parameter)=0]"
		[Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public override unsafe string Message ()
		{
			// Lookup key for the Java message() accessor.
			const string __id = "message.()Ljava/lang/String;";
			// Virtual call on the Java object's message().
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Converts the returned Java string to a managed string, releasing the local
			// reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>toBuilder.</summary>
		/// <returns>a Builder.</returns>
		/// <since version="5.2.0" />
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingResponse']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder ToBuilder ()
		{
			// Lookup key for the Java toBuilder() method.
			const string __id = "toBuilder.()Lcom/mapbox/api/matching/v5/models/MapMatchingResponse$Builder;";
			// Virtual call, so the Java object's own toBuilder() produces the builder.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned Java builder, which takes over the local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
