/*
 * Maps a Java speed-limit model and its nested builder into .NET so that calls can flow both ways.
 * Managed callers reach Java through the invoker classes, which forward each abstract accessor or
 * setter over JNI. Java reaches managed subclasses through the n_ callbacks, which the runtime
 * finds via the handler names in each Register attribute. Values use boxed Java types (Boolean,
 * Integer) and strings, so each of them can be null. Instances come from the static InvokeBuilder
 * factory, from FromJson, or from ToBuilder; the builder's setters each return a builder, so calls
 * can be chained before Build.
 */
using System;
using Android.Runtime;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	/// <summary>
	/// Abstract managed face of the Java class; subclassing it in .NET lets Java code call the
	/// overrides below through the registered handlers.
	/// </summary>
	[Register ("com/mapbox/api/directions/v5/models/MaxSpeed", DoNotGenerateAcw=true)]
	public abstract class MaxSpeed : DirectionsJsonObject
	{
		/// <summary>
		/// Lazily built JNI callback delegates, one per overridable Java method; each is created by
		/// its Get…Handler on first request and reused after that.
		/// </summary>
		static Delegate cb_none;
		static Delegate cb_speed;
		static Delegate cb_toBuilder;
		static Delegate cb_unit;
		static Delegate cb_unknown;

		/// <summary>
		/// Returns a boxed Java Boolean rather than a bool, so a value that was never set can come
		/// back as null.
		/// </summary>
		[Register ("none", "()Ljava/lang/Boolean;", "GetNoneHandler")]
		public abstract Java.Lang.Boolean None();

		[Register ("speed", "()Ljava/lang/Integer;", "GetSpeedHandler")]
		public abstract Java.Lang.Integer Speed();

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetToBuilderHandler")]
		public abstract MaxSpeed.Builder ToBuilder();

		[Register ("unit", "()Ljava/lang/String;", "GetUnitHandler")]
		public abstract String Unit();

		[Register ("unknown", "()Ljava/lang/Boolean;", "GetUnknownHandler")]
		public abstract Java.Lang.Boolean Unknown();

		/// <summary>
		/// Raw JNI class handle of the Java type, taken from the shared _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Along with ThresholdType, lets the base object decide whether a call should go to the
		/// Java implementation or to a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; no new Java instance is created.
		/// </summary>
		protected MaxSpeed (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a fresh Java object for this managed instance; the base constructor is passed a
		/// zero handle so that this body can build it.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe MaxSpeed () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime is activating this peer for a Java
			// object, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for GetType(), which may be a managed subclass, without
			// running its constructor yet.
			Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle has to be attached before FinishCreateInstance, so that any Java
			// callbacks fired during construction can find this managed peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object that has already been allocated.
			_members.InstanceMethods.FinishCreateInstance ("()V", (Java.Interop.IJavaPeerable) this, null);
		}

		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "")]
		public static unsafe MaxSpeed.Builder InvokeBuilder()
		{
			// A static Java factory call, so no instance handle is needed; the resulting builder
			// wrapper owns the returned local reference.
			return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.StaticMethods.InvokeObjectMethod("builder.()Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/MaxSpeed;", "")]
		public static unsafe MaxSpeed FromJson(String p0)
		{
			// Turns the .NET string into a new Java local reference, which has to be freed by hand
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The single argument is laid out on the stack in the form the JNI static call
				// expects.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue(native_p0);
				return Java.Lang.Object.GetObject<MaxSpeed>(_members.StaticMethods.InvokeObjectMethod("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/MaxSpeed;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether or not the Java call throws, so the temporary string reference is
				// always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Named in the Register attribute on None; the runtime calls it to get the delegate it
		/// binds as the native method when Java calls None on a managed subclass.
		/// </summary>
		static Delegate GetNoneHandler ()
		{
			if (cb_none == null)
				cb_none = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_None));
			return cb_none;
		}

		/// <summary>
		/// Java keeps ownership of native__this, hence DoNotTransfer; the managed result is
		/// converted to a new local reference that Java receives, with null becoming a zero handle.
		/// </summary>
		static IntPtr n_None (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<MaxSpeed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).None ());
		}

		static Delegate GetSpeedHandler ()
		{
			if (cb_speed == null)
				cb_speed = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_Speed));
			return cb_speed;
		}

		static IntPtr n_Speed (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<MaxSpeed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Speed ());
		}

		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_ToBuilder));
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<MaxSpeed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToBuilder ());
		}

		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe GoogleGson.TypeAdapter TypeAdapter(GoogleGson.Gson p0)
		{
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			// A null Gson is passed to Java as a null reference instead of dereferencing p0.
			__args [0] = new Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			return Java.Lang.Object.GetObject<GoogleGson.TypeAdapter>(_members.StaticMethods.InvokeObjectMethod("typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetUnitHandler ()
		{
			if (cb_unit == null)
				cb_unit = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_Unit));
			return cb_unit;
		}

		static IntPtr n_Unit (IntPtr jnienv, IntPtr native__this)
		{
			// Unlike the boxed results, a string is returned by building a new Java string from
			// the managed value.
			return JNIEnv.NewString (Java.Lang.Object.GetObject<MaxSpeed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Unit ());
		}

		static Delegate GetUnknownHandler ()
		{
			if (cb_unknown == null)
				cb_unknown = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_Unknown));
			return cb_unknown;
		}

		static IntPtr n_Unknown (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<MaxSpeed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Unknown ());
		}

		/// <summary>
		/// Binds this abstract type to the Java class; XAPeerMembers resolves calls virtually so
		/// that managed overrides are honoured.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/MaxSpeed", typeof (MaxSpeed));

		/// <summary>
		/// Abstract setter API for building a speed-limit value; the Java builder applies each
		/// setter, and Build produces the model.
		/// </summary>
		[Register ("com/mapbox/api/directions/v5/models/MaxSpeed$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : Java.Lang.Object
		{
			static Delegate cb_build;
			static Delegate cb_none_Ljava_lang_Boolean_;
			static Delegate cb_speed_Ljava_lang_Integer_;
			static Delegate cb_unit_Ljava_lang_String_;
			static Delegate cb_unknown_Ljava_lang_Boolean_;

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/MaxSpeed;", "GetBuildHandler")]
			public abstract MaxSpeed Build();

			/// <summary>
			/// Each setter returns a builder so that calls can be chained; it takes a boxed value,
			/// so null is a legal argument.
			/// </summary>
			[Register ("none", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetNone_Ljava_lang_Boolean_Handler")]
			public abstract MaxSpeed.Builder None (Java.Lang.Boolean p0);

			[Register ("speed", "(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetSpeed_Ljava_lang_Integer_Handler")]
			public abstract MaxSpeed.Builder Speed (Java.Lang.Integer p0);

			[Register ("unit", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetUnit_Ljava_lang_String_Handler")]
			public abstract MaxSpeed.Builder Unit (String p0);

			[Register ("unknown", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetUnknown_Ljava_lang_Boolean_Handler")]
			public abstract MaxSpeed.Builder Unknown (Java.Lang.Boolean p0);

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Same construction sequence as the outer class: skip it if activation has already set
			/// a handle, otherwise allocate, attach the handle, then run the Java constructor.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", (Java.Interop.IJavaPeerable) this, null);
			}

			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr> (n_Build));
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<MaxSpeed.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build ());
			}

			static Delegate GetNone_Ljava_lang_Boolean_Handler ()
			{
				if (cb_none_Ljava_lang_Boolean_ == null)
					cb_none_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_None_Ljava_lang_Boolean_));
				return cb_none_Ljava_lang_Boolean_;
			}

			static IntPtr n_None_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both the builder and the argument references belong to Java during the callback,
				// so neither wrapper takes ownership.
				MaxSpeed.Builder __this = Java.Lang.Object.GetObject<MaxSpeed.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A null native_p0 becomes a null managed Boolean, which is then passed straight
				// to the override.
				Java.Lang.Boolean p0 = Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.None (p0));
			}

			static Delegate GetSpeed_Ljava_lang_Integer_Handler ()
			{
				if (cb_speed_Ljava_lang_Integer_ == null)
					cb_speed_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_Speed_Ljava_lang_Integer_));
				return cb_speed_Ljava_lang_Integer_;
			}

			static IntPtr n_Speed_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				MaxSpeed.Builder __this = Java.Lang.Object.GetObject<MaxSpeed.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Integer p0 = Java.Lang.Object.GetObject<Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Speed (p0));
			}

			static Delegate GetUnit_Ljava_lang_String_Handler ()
			{
				if (cb_unit_Ljava_lang_String_ == null)
					cb_unit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_Unit_Ljava_lang_String_));
				return cb_unit_Ljava_lang_String_;
			}

			static IntPtr n_Unit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				MaxSpeed.Builder __this = Java.Lang.Object.GetObject<MaxSpeed.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Strings are copied into .NET rather than wrapped; DoNotTransfer leaves Java's
				// argument reference untouched.
				String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Unit (p0));
			}

			static Delegate GetUnknown_Ljava_lang_Boolean_Handler ()
			{
				if (cb_unknown_Ljava_lang_Boolean_ == null)
					cb_unknown_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_Unknown_Ljava_lang_Boolean_));
				return cb_unknown_Ljava_lang_Boolean_;
			}

			static IntPtr n_Unknown_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				MaxSpeed.Builder __this = Java.Lang.Object.GetObject<MaxSpeed.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Boolean p0 = Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Unknown (p0));
			}

			internal static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/MaxSpeed$Builder", typeof (MaxSpeed.Builder));
		}

		[Register ("com/mapbox/api/directions/v5/models/MaxSpeed$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : MaxSpeed.Builder
		{
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			public override Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/MaxSpeed;", "GetBuildHandler")]
			public override unsafe MaxSpeed Build()
			{
				return Java.Lang.Object.GetObject<MaxSpeed>(_members.InstanceMethods.InvokeAbstractObjectMethod("build.()Lcom/mapbox/api/directions/v5/models/MaxSpeed;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("none", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetNone_Ljava_lang_Boolean_Handler")]
			public override unsafe MaxSpeed.Builder None(Java.Lang.Boolean p0)
			{
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// A managed null becomes a null Java reference, which clears or leaves unset the
				// field on the Java side.
				__args [0] = new Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("none.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", (Java.Interop.IJavaPeerable) this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("speed", "(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetSpeed_Ljava_lang_Integer_Handler")]
			public override unsafe MaxSpeed.Builder Speed(Java.Lang.Integer p0)
			{
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("speed.(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", (Java.Interop.IJavaPeerable) this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("unit", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetUnit_Ljava_lang_String_Handler")]
			public override unsafe MaxSpeed.Builder Unit(String p0)
			{
				// The managed string is turned into a temporary Java string reference that exists
				// only for the length of this call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
					__args [0] = new Java.Interop.JniArgumentValue(native_p0);
					return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("unit.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", (Java.Interop.IJavaPeerable) this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released in finally so that an exception from the Java setter does not leak
					// the temporary reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("unknown", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetUnknown_Ljava_lang_Boolean_Handler")]
			public override unsafe MaxSpeed.Builder Unknown(Java.Lang.Boolean p0)
			{
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("unknown.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", (Java.Interop.IJavaPeerable) this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The invoker's own table, keyed on the same Java builder class but tied to the
			/// invoker type, and hiding the base class's table.
			/// </summary>
			internal static new readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/MaxSpeed$Builder", typeof (MaxSpeed.BuilderInvoker));
		}
	}

	/// <summary>
	/// Forwards every abstract accessor of MaxSpeed to the Java object; this is the type returned
	/// when Java hands back a speed-limit value such as the result of Build or FromJson.
	/// </summary>
	[Register ("com/mapbox/api/directions/v5/models/MaxSpeed", DoNotGenerateAcw=true)]
	internal class MaxSpeedInvoker : MaxSpeed
	{
		public MaxSpeedInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("none", "()Ljava/lang/Boolean;", "GetNoneHandler")]
		public override unsafe Java.Lang.Boolean None()
		{
			// The boxed Boolean result is wrapped as a Java.Lang.Boolean peer, or is null if Java
			// returned null.
			return Java.Lang.Object.GetObject<Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod("none.()Ljava/lang/Boolean;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("speed", "()Ljava/lang/Integer;", "GetSpeedHandler")]
		public override unsafe Java.Lang.Integer Speed()
		{
			return Java.Lang.Object.GetObject<Java.Lang.Integer>(_members.InstanceMethods.InvokeAbstractObjectMethod("speed.()Ljava/lang/Integer;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", "GetToBuilderHandler")]
		public override unsafe MaxSpeed.Builder ToBuilder()
		{
			return Java.Lang.Object.GetObject<MaxSpeed.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("toBuilder.()Lcom/mapbox/api/directions/v5/models/MaxSpeed$Builder;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("unit", "()Ljava/lang/String;", "GetUnitHandler")]
		public override unsafe String Unit()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("unit.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("unknown", "()Ljava/lang/Boolean;", "GetUnknownHandler")]
		public override unsafe Java.Lang.Boolean Unknown()
		{
			return Java.Lang.Object.GetObject<Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod("unknown.()Ljava/lang/Boolean;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Shadows the base table so that lookups use the Java class while reporting the invoker as
		/// the managed peer type.
		/// </summary>
		internal static new readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/MaxSpeed", typeof (MaxSpeedInvoker));
	}
}
