/*
 * Lets C# call the Java class DirectionsError and its nested Builder through JNI, and lets Java
 * call back into C# subclasses of either. When Java hands over an instance, DirectionsErrorInvoker
 * or BuilderInvoker wraps it. Each call looks up the Java method by name and signature in that
 * type's _members table, then turns the returned local reference into a C# string or wrapper.
 * Calls from Java into a C# subclass go the other way, through the Get...Handler methods named in
 * each Register attribute. Each handler caches a delegate to an n_ method, which finds the C# peer
 * for the JNI handle, calls the override and converts the result back to a JNI handle.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsError", DoNotGenerateAcw=true)]
	public abstract partial class DirectionsError : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='code' and count(parameter)=0]"
		[global::Android.Runtime.Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public abstract string Code ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='message' and count(parameter)=0]"
		[global::Android.Runtime.Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public abstract string Message ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='toBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder ToBuilder ();

		/// <summary>
		/// Returns the JNI handle of the Java class resolved by _members; `new` hides the inherited
		/// member so this type reports its own class.
		/// </summary>
		internal static
		new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base-class invocation helpers this type's member table, so method lookups
		/// resolve against the DirectionsError Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and C# type this binding stands
		/// for; the base class compares them with an instance's runtime type when choosing how to
		/// dispatch.
		/// </summary>
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it to the caller.
		/// </summary>
		protected DirectionsError (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/constructor[@name='DirectionsError' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DirectionsError () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the peer is being created for an existing Java object,
			// so creating a second Java instance here would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object in two steps around SetHandle: StartCreateInstance gets a
			// reference for the runtime type (which may be a C# subclass), SetHandle binds this
			// wrapper to it and takes over the local reference, and FinishCreateInstance runs the
			// no-argument Java constructor.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='builder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("builder", "()Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder InvokeBuilder ()
		{
			// Calls the static Java builder() and wraps the result; TransferLocalRef makes the
			// wrapper own and release the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached so the delegate for code() is built only on the first request.
		/// </summary>
		static Delegate cb_code;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Code; the runtime asks for it when registering native
		/// methods for a C# subclass, so Java's code() reaches n_Code.
		/// </summary>
		static Delegate GetCodeHandler ()
		{
			if (cb_code == null)
				cb_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Code);
			return cb_code;
		}

		/// <summary>
		/// Looks up the C# peer without taking the reference Java still owns, calls the override,
		/// and returns a new Java string as a local reference; a null result becomes a zero handle,
		/// which Java sees as null.
		/// </summary>
		static IntPtr n_Code (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Code ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for message(), built once by GetMessageHandler.
		/// </summary>
		static Delegate cb_message;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback that Java's message() uses for a C# subclass, as GetCodeHandler
		/// does for code().
		/// </summary>
		static Delegate GetMessageHandler ()
		{
			if (cb_message == null)
				cb_message = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Message);
			return cb_message;
		}

		/// <summary>
		/// Same path as n_Code: find the peer without taking its reference, call Message, return
		/// the result as a new Java string.
		/// </summary>
		static IntPtr n_Message (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Message ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for toBuilder(), created on first use.
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		/// <summary>
		/// Registered for toBuilder() so Java calls on a C# subclass reach n_ToBuilder.
		/// </summary>
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// ToLocalJniHandle hands Java a new local reference to the returned builder's Java object,
		/// or zero when ToBuilder returns null.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[global::Android.Runtime.Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// Builds a one-slot argument array on the stack for the static typeAdapter(Gson) call;
			// a null Gson is passed as a zero handle, so Java receives null.
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The returned local reference is wrapped with TransferLocalRef, so the wrapper
			// releases it.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// JNI member table for the DirectionsError Java class; every method lookup, static call
		/// and class handle in DirectionsError goes through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsError", typeof (global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError));

		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsError$Builder", DoNotGenerateAcw=true)]
		public abstract partial class Builder : global::Java.Lang.Object {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsError;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='code' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder Code (string p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='message' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder Message (string p0);

			/// <summary>
			/// Returns the JNI handle of the Builder Java class, hiding the inherited member the
			/// same way DirectionsError.class_ref does.
			/// </summary>
			internal static
			new nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes the base-class invocation helpers to the Builder member table rather than the
			/// outer class's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Identifies the Builder Java class and C# type, so the base class can tell this
			/// binding apart from C# subclasses of it.
			/// </summary>
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder reference; transfer decides who releases it.
			/// </summary>
			protected Builder (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached delegate for build(), created once by GetBuildHandler.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on Build, so Java's build() on a C# subclass is
			/// routed to n_Build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Calls the C# Build override and returns a new local reference to the result's Java
			/// object, or zero when it returns null.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the code(String) setter.
			/// </summary>
			static Delegate cb_code_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate type has three handles: JNI environment, target object and the string
			/// argument.
			/// </summary>
			static Delegate GetCode_Ljava_lang_String_Handler ()
			{
				if (cb_code_Ljava_lang_String_ == null)
					cb_code_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Code_Ljava_lang_String_);
				return cb_code_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string argument without taking its reference (a null argument
			/// gives a null string), calls the override, and returns the builder it returns as a
			/// new local reference.
			/// </summary>
			static IntPtr n_Code_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Code (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the message(String) setter.
			/// </summary>
			static Delegate cb_message_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Registered for message(String), so Java calls on a C# subclass reach
			/// n_Message_Ljava_lang_String_.
			/// </summary>
			static Delegate GetMessage_Ljava_lang_String_Handler ()
			{
				if (cb_message_Ljava_lang_String_ == null)
					cb_message_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Message_Ljava_lang_String_);
				return cb_message_Ljava_lang_String_;
			}

			/// <summary>
			/// Same conversion as n_Code_Ljava_lang_String_, but dispatching to Message(p0).
			/// </summary>
			static IntPtr n_Message_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Message (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/constructor[@name='DirectionsError.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Skips Java creation when a handle already exists, so the object is not built
				// twice.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Same two-step creation as the DirectionsError constructor, with the handle bound
				// between StartCreateInstance and FinishCreateInstance.
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// JNI member table for the nested Builder Java class, keyed by its binary name with
			/// the $ separator.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsError$Builder", typeof (global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder));
		}


		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsError$Builder", DoNotGenerateAcw=true)]
		internal partial class BuilderInvoker : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder {
			/// <summary>
			/// Concrete wrapper used when Java hands over a Builder object, since the abstract
			/// Builder cannot be instantiated itself.
			/// </summary>
			public BuilderInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Uses its own member table keyed to BuilderInvoker rather than the table inherited
			/// from Builder.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// This method is get declaration of an interface abstract method.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsError;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError Build ()
			{
				// Calls build() on the Java object by name and signature; the returned local
				// reference is handed to the wrapper to release.
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/DirectionsError;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// This method is get declaration of an interface abstract method.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='code' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetCode_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder Code (string p0)
			{
				const string __id = "code.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;";
				// NewString creates a local reference for the argument, which must be released
				// once the call is done.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even if the Java call throws, so each call frees the argument reference
					// it created.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// This method is get declaration of an interface abstract method.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError.Builder']/method[@name='message' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("message", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetMessage_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder Message (string p0)
			{
				const string __id = "message.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;";
				// Same argument handling as Code: create the Java string, pass it in one stack
				// slot, release it in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Member table for BuilderInvoker; it points at the same Java class as Builder's
			/// table.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsError$Builder", typeof (global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.BuilderInvoker));
		}

	}

	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/DirectionsError", DoNotGenerateAcw=true)]
	internal partial class DirectionsErrorInvoker : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError {
		/// <summary>
		/// Concrete wrapper for DirectionsError objects that come from Java, since the abstract
		/// class cannot be instantiated itself.
		/// </summary>
		public DirectionsErrorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// This method is get declaration of an interface abstract method.
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='code' and count(parameter)=0]"
		[global::Android.Runtime.Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
		public override unsafe string Code ()
		{
			// Calls code() on the Java object; GetString converts the result and, with
			// TransferLocalRef, also releases the returned reference.
			const string __id = "code.()Ljava/lang/String;";
		
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// This method is get declaration of an interface abstract method.
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='message' and count(parameter)=0]"
		[global::Android.Runtime.Register ("message", "()Ljava/lang/String;", "GetMessageHandler")]
		public override unsafe string Message ()
		{
			// Same pattern as Code for message(): call by signature, convert the string, release
			// the reference.
			const string __id = "message.()Ljava/lang/String;";
		
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// This method is get declaration of an interface abstract method.
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsError']/method[@name='toBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder ToBuilder ()
		{
			// Calls toBuilder() and wraps the result; the wrapper is typically a BuilderInvoker,
			// since Builder is abstract.
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/DirectionsError$Builder;";
		
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsError.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Member table for DirectionsErrorInvoker, bound to the same Java class as
		/// DirectionsError.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsError", typeof (global::Com.Mapbox.Api.Directions.V5.Models.DirectionsErrorInvoker));
	}

}
#pragma warning restore 1591
