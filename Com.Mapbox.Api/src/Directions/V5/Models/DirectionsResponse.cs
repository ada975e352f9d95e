/*
 * Exposes a Java directions-response model and its Builder to managed code over JNI. Both classes
 * declare their Java-side operations as abstract methods: code, message, routes, uuid and
 * toBuilder on the response, and chained setters plus Build on the Builder. Managed-to-Java calls
 * go through invoker subclasses. BuilderInvoker is here, and DirectionsResponseInvoker is in the
 * companion file. Each one looks up the Java method by name and signature and wraps the reference
 * it returns. Java-to-managed calls run the other way: the runtime asks the handler named in a
 * Register attribute for a cached delegate, and that delegate's n_ method finds the managed peer,
 * calls its override and returns a fresh local reference. The static methods InvokeBuilder,
 * FromJson and TypeAdapter call Java statics directly through the shared _members table.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	/// <summary>
	/// Maps this class to the named Java class. DoNotGenerateAcw means no Java wrapper class is
	/// produced for it, so the Java class must already exist at run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsResponse", DoNotGenerateAcw=true)]
	public abstract class DirectionsResponse : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject {

		/// <summary>
		/// Each Register gives the Java method name, its JNI signature and the handler that
		/// supplies the callback for managed overrides. Here the signature is no arguments and a
		/// java.lang.String result. If the signature drifts from the Java method, the method lookup
		/// fails.
		/// </summary>
		[Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public unsafe abstract string Code ();

		[Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public unsafe abstract string Message ();

		/// <summary>
		/// Crosses JNI as java.util.List and is surfaced as an IList of DirectionsRoute through
		/// JavaList.
		/// </summary>
		[Register ("routes", "()Ljava/util/List;", "GetRoutesHandler")]
		public unsafe abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> Routes ();

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetToBuilderHandler")]
		public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder ToBuilder ();

		[Register ("uuid", "()Ljava/lang/String;", "GetUuidHandler")]
		public unsafe abstract string Uuid ();

		/// <summary>
		/// Setters return a Builder, so calls can chain before Build yields the response.
		/// Java-created builders with no managed subclass are wrapped by BuilderInvoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsResponse$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsResponse;", "GetBuildHandler")]
			public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse Build ();

			[Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Code (string p0);

			[Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Message (string p0);

			[Register ("routes", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetRoutes_Ljava_util_List_Handler")]
			public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Routes (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0);

			[Register ("uuid", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetUuid_Ljava_lang_String_Handler")]
			public unsafe abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Uuid (string p0);

			/// <summary>
			/// Holds the Java class reference and cached method IDs for Builder, keyed by the Java
			/// class name. It is shared by every member of this class, and new hides the base
			/// class's table.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "https://github.com/xamarin/xamarin-android/issues/6543")]
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsResponse$Builder", typeof (Builder));

			/// <summary>
			/// Raw JNI class handle, read from the same members table.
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
			/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type
			/// this binding level stands for, so it can compare them with an instance's actual
			/// type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java object. The transfer argument says whether this wrapper takes
			/// over the incoming reference or leaves it with the caller.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means the peer is being attached to an already existing Java
				// object, so no second Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// StartCreateInstance uses GetType(), so a managed subclass gets a Java object of
				// its own registered type rather than the base Builder. SetHandle takes ownership
				// of the local reference before FinishCreateInstance runs the no-argument
				// constructor on that object.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// These delegates are created lazily on the first request from a handler and then
			/// reused. Each stays null until the runtime asks for it.
			/// </summary>
			static Delegate cb_build;
			static Delegate cb_code_Ljava_lang_String_;
			static Delegate cb_message_Ljava_lang_String_;
			static Delegate cb_routes_Ljava_util_List_;
			static Delegate cb_uuid_Ljava_lang_String_;

			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Called from Java when a managed subclass overrides Build. The incoming handle stays
			/// owned by Java (DoNotTransfer), and the result goes back as a new local reference
			/// that Java receives.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			static Delegate GetCode_Ljava_lang_String_Handler ()
			{
				if (cb_code_Ljava_lang_String_ == null)
					cb_code_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Code_Ljava_lang_String_);
				return cb_code_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java string argument is copied into a managed string without taking its
			/// reference. The returned builder is then passed back to Java as a new local
			/// reference.
			/// </summary>
			static IntPtr n_Code_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Code (p0));
			}

			static Delegate GetMessage_Ljava_lang_String_Handler ()
			{
				if (cb_message_Ljava_lang_String_ == null)
					cb_message_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Message_Ljava_lang_String_);
				return cb_message_Ljava_lang_String_;
			}

			/// <summary>
			/// Same path as Code: copy the argument, call the managed override, return the builder
			/// as a local reference.
			/// </summary>
			static IntPtr n_Message_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Message (p0));
			}

			static Delegate GetRoutes_Ljava_util_List_Handler ()
			{
				if (cb_routes_Ljava_util_List_ == null)
					cb_routes_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Routes_Ljava_util_List_);
				return cb_routes_Ljava_util_List_;
			}

			/// <summary>
			/// Wraps the incoming java.util.List as a managed IList of DirectionsRoute without
			/// taking ownership, then passes it to the managed Routes override.
			/// </summary>
			static IntPtr n_Routes_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Routes (p0));
			}

			static Delegate GetUuid_Ljava_lang_String_Handler ()
			{
				if (cb_uuid_Ljava_lang_String_ == null)
					cb_uuid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Uuid_Ljava_lang_String_);
				return cb_uuid_Ljava_lang_String_;
			}

			/// <summary>
			/// Same path as Code, for the uuid setter.
			/// </summary>
			static IntPtr n_Uuid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Uuid (p0));
			}

		}

		/// <summary>
		/// Concrete Builder used when a Java builder object has no managed subclass. Each override
		/// forwards the call to the Java method of the same name.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsResponse$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder {

			/// <summary>
			/// Separate members table keyed to BuilderInvoker, built with plain JniPeerMembers
			/// rather than XAPeerMembers.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsResponse$Builder", typeof (BuilderInvoker));

			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsResponse;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse Build ()
			{
				// The id is "name.signature", the key used to find the Java method.
				// InvokeAbstractObjectMethod calls it virtually on the Java object, and
				// TransferLocalRef makes the wrapper own the returned reference.
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/DirectionsResponse;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Code (string p0)
			{
				const string __id = "code.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
				// NewString creates a Java string as a local reference. The finally block deletes
				// it even if the Java call throws, so local references do not pile up.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// A one-slot argument array on the stack holds the single string argument for
					// the JNI call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Message (string p0)
			{
				const string __id = "message.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("routes", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetRoutes_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Routes (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0)
			{
				const string __id = "routes.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
				// Converts the managed list into a Java list local reference, which the finally
				// block deletes after the call.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("uuid", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "GetUuid_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder Uuid (string p0)
			{
				const string __id = "uuid.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
				// Same sequence as Code and Message: make the Java string, call, wrap the result
				// builder, free the argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}

		/// <summary>
		/// Members table for the response class itself, separate from the nested Builder's table.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsResponse", typeof (DirectionsResponse));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java response; DirectionsResponseInvoker uses it through its own
		/// constructor.
		/// </summary>
		protected DirectionsResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Lazily created callback delegates for the response getters, filled by the Get…Handler
		/// methods below.
		/// </summary>
		static Delegate cb_code;
		static Delegate cb_message;
		static Delegate cb_routes;
		static Delegate cb_toBuilder;
		static Delegate cb_uuid;

		static Delegate GetCodeHandler ()
		{
			if (cb_code == null)
				cb_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Code);
			return cb_code;
		}

		/// <summary>
		/// Called from Java on a managed override. The managed string result is turned into a new
		/// Java string local reference for the caller.
		/// </summary>
		static IntPtr n_Code (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Code ());
		}

		static Delegate GetMessageHandler ()
		{
			if (cb_message == null)
				cb_message = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Message);
			return cb_message;
		}

		static IntPtr n_Message (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Message ());
		}

		static Delegate GetRoutesHandler ()
		{
			if (cb_routes == null)
				cb_routes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Routes);
			return cb_routes;
		}

		/// <summary>
		/// The managed IList result is converted to a Java list local reference before it is
		/// returned to Java.
		/// </summary>
		static IntPtr n_Routes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.ToLocalJniHandle (__this.Routes ());
		}

		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Wraps the managed ToBuilder result as a local reference for Java.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}

		static Delegate GetUuidHandler ()
		{
			if (cb_uuid == null)
				cb_uuid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Uuid);
			return cb_uuid;
		}

		static IntPtr n_Uuid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Uuid ());
		}

		/// <summary>
		/// Follows the same creation sequence as the Builder constructor: skip if a handle is
		/// already attached, otherwise create the Java object for GetType(), attach it, then run
		/// the constructor.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe DirectionsResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Calls the static Java builder(). The managed name differs because this class already has
		/// a nested type called Builder. No handler is named because static methods are never
		/// overridden from Java.
		/// </summary>
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder InvokeBuilder ()
		{
			const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/DirectionsResponse$Builder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Parses JSON on the Java side. The argument string is created as a local reference and
		/// freed in finally, and the parsed object comes back wrapped as a DirectionsResponse.
		/// </summary>
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse FromJson (string p0)
		{
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsResponse;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Passes the Gson instance's handle, or IntPtr.Zero when p0 is null, so Java receives
		/// null. The returned Gson TypeAdapter comes back as a managed wrapper.
		/// </summary>
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
