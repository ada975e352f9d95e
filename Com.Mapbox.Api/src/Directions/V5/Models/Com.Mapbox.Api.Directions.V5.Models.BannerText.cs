/*
 * Exposes the Java class com/mapbox/api/directions/v5/models/BannerText and its nested Builder to
 * C# through JNI, in both directions. Managed code reads the model through abstract accessors. For
 * objects created in Java, the internal invoker classes carry each call across JNI to the matching
 * Java method. When a C# subclass overrides an accessor, Java reaches it through the connector
 * named in that member's Register attribute. The connector returns a cached delegate to an n_
 * method, which wraps the Java receiver, calls the override and turns the managed result back into
 * a JNI reference. Static helpers call Java to parse JSON, create a builder and get a Gson type
 * adapter.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is produced for this type, because the
	/// Java class it names already exists and is used directly.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerText", DoNotGenerateAcw=true)]
	public abstract class BannerText : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject {

		/// <summary>
		/// Connector delegates, one per overridable accessor. Each stays null until its
		/// Get...Handler method is first asked for it, then holds the wrapped delegate so later
		/// requests reuse it.
		/// </summary>
		static Delegate cb_components;
		static Delegate cb_degrees;
		static Delegate cb_drivingSide;
		static Delegate cb_modifier;
		static Delegate cb_text;
		static Delegate cb_toBuilder;
		static Delegate cb_type;
		/// <summary>
		/// The second argument is the JNI signature of the Java method. The third names the static
		/// connector the runtime looks up by name when a managed subclass overrides this member.
		/// </summary>
		[global::Android.Runtime.Register ("components", "()Ljava/util/List;", "GetComponentsHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> Components ();

		/// <summary>
		/// Returns a boxed Java Double rather than a C# double, so the result is a reference that
		/// may be null.
		/// </summary>
		[global::Android.Runtime.Register ("degrees", "()Ljava/lang/Double;", "GetDegreesHandler")]
		public abstract global::Java.Lang.Double Degrees ();

		[global::Android.Runtime.Register ("drivingSide", "()Ljava/lang/String;", "GetDrivingSideHandler")]
		public abstract string DrivingSide ();

		[global::Android.Runtime.Register ("modifier", "()Ljava/lang/String;", "GetModifierHandler")]
		public abstract string Modifier ();

		[global::Android.Runtime.Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public abstract string Text ();

		/// <summary>
		/// The signature shows the returned object is of the nested Java class BannerText$Builder,
		/// so it maps to the managed Builder type below.
		/// </summary>
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder ToBuilder ();

		[global::Android.Runtime.Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public abstract string Type ();

		/// <summary>
		/// Handle of the Java class reference cached in _members. The new modifier hides the base
		/// class's class_ref, so code in this type gets BannerText's class rather than the
		/// parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the per-class cache of Java class and method IDs that every Invoke
		/// call in this type goes through. BannerTextInvoker overrides it with its own instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// With ThresholdType, names the Java class and managed type this binding layer stands for,
		/// so the runtime can tell an instance of exactly this binding from one of a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer says whether the new wrapper takes over the
		/// given JNI reference or leaves it with the caller. The runtime and BannerTextInvoker use
		/// this path.
		/// </summary>
		protected BannerText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/constructor[@name='BannerText' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BannerText () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero only when the runtime is already attaching this managed object to
			// an existing Java instance. Creating a second Java object then would leave one
			// managed object with two Java peers, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java no-argument constructor that is looked up and run.
			const string __id = "()V";
			// BannerText is abstract, so this is always a subclass. Passing its runtime type lets
			// StartCreateInstance pick the Java class that corresponds to that subclass.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle takes ownership of the new local reference, so it is not deleted here. It
			// must run before FinishCreateInstance, which calls the Java constructor on this
			// handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder InvokeBuilder ()
		{
			// The ID is the Java method name and its JNI signature joined by a dot. _members uses
			// it as the key to find and cache the static method.
			const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// TransferLocalRef makes the returned wrapper own the local reference produced by the
			// call. Because Builder is abstract, a Java builder with no managed peer is wrapped as
			// BuilderInvoker.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Components().
		/// JNINativeWrapper.CreateDelegate wraps n_Components so managed exceptions are dealt with
		/// before control returns into Java. The check makes the delegate a one-time creation.
		/// </summary>
		static Delegate GetComponentsHandler ()
		{
			if (cb_components == null)
				cb_components = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Components);
			return cb_components;
		}

		/// <summary>
		/// Entry point from Java. jnienv is the JNI environment pointer and native__this is the
		/// Java receiver, whose reference belongs to the caller.
		/// </summary>
		static IntPtr n_Components (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer finds or creates the managed peer without taking over Java's reference
			// to the receiver.
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The list returned by the managed override is converted into a new local JNI
			// reference, which Java receives as the method's result.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents>.ToLocalJniHandle (__this.Components ());
		}

		static Delegate GetDegreesHandler ()
		{
			if (cb_degrees == null)
				cb_degrees = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Degrees);
			return cb_degrees;
		}

		/// <summary>
		/// Same shape as n_Components. ToLocalJniHandle returns a new local reference to the Java
		/// Double behind the managed override's result.
		/// </summary>
		static IntPtr n_Degrees (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Degrees ());
		}

		static Delegate GetDrivingSideHandler ()
		{
			if (cb_drivingSide == null)
				cb_drivingSide = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DrivingSide);
			return cb_drivingSide;
		}

		static IntPtr n_DrivingSide (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString copies the managed string into a new Java string. That local reference is
			// the return value Java receives, so it is not deleted here.
			return JNIEnv.NewString (__this.DrivingSide ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText FromJson (string p0)
		{
			// Local reference to the JSON text, owned by this method until the finally block frees
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The single argument lives on the stack. That is enough because it is only needed
				// for the duration of the call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText;", __args);
				// A null Java result becomes null here. A non-null BannerText with no managed peer
				// is wrapped as BannerTextInvoker, since BannerText itself is abstract.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the parse succeeds or throws. Only the argument is freed; the
				// result's reference now belongs to the returned wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Builds and caches the delegate for n_Modifier on first request, like the other
		/// connectors.
		/// </summary>
		static Delegate GetModifierHandler ()
		{
			if (cb_modifier == null)
				cb_modifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Modifier);
			return cb_modifier;
		}

		/// <summary>
		/// Wraps the receiver, calls the managed Modifier override and copies its string result
		/// into a new Java string for the caller.
		/// </summary>
		static IntPtr n_Modifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Modifier ());
		}

		/// <summary>
		/// Builds and caches the delegate for n_Text on first request.
		/// </summary>
		static Delegate GetTextHandler ()
		{
			if (cb_text == null)
				cb_text = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Text);
			return cb_text;
		}

		/// <summary>
		/// Same conversion as n_Modifier, for the Text override.
		/// </summary>
		static IntPtr n_Text (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Text ());
		}

		/// <summary>
		/// Builds and caches the delegate for n_ToBuilder on first request.
		/// </summary>
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Returns a local reference to the Java builder behind whatever managed Builder the
		/// override produced.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}

		/// <summary>
		/// Builds and caches the delegate for n_Type on first request.
		/// </summary>
		static Delegate GetTypeHandler ()
		{
			if (cb_type == null)
				cb_type = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Type);
			return cb_type;
		}

		/// <summary>
		/// Same conversion as n_Modifier, for the Type override.
		/// </summary>
		static IntPtr n_Type (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerText __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Type ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// Calls the static Java typeAdapter method with the given Gson and wraps the returned
			// Java TypeAdapter.
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Gson is sent to Java as a null reference rather than dereferenced here. A
			// non-null Gson's handle stays owned by its wrapper, so, unlike FromJson, nothing is
			// freed after the call.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The wrapper takes over the returned local reference.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Binds the Java class name to BannerText. class_ref, the threshold members and every
		/// static and instance Invoke call in this class resolve through this object. As a static
		/// initializer, it is set before any member here can use it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerText", typeof (BannerText));

		/// <summary>
		/// Managed side of the Java builder. Each setter returns a Builder, so calls can chain, and
		/// Build yields the model. It repeats the outer class's pattern: abstract members, cached
		/// connectors for C# overrides, and BuilderInvoker for builders created in Java.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerText$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Cached connector delegates for Build and the setters, created lazily by the
			/// Get..._Handler methods below. Each field name carries the Java parameter type from
			/// its signature.
			/// </summary>
			static Delegate cb_build;
			static Delegate cb_components_Ljava_util_List_;
			static Delegate cb_degrees_Ljava_lang_Double_;
			static Delegate cb_drivingSide_Ljava_lang_String_;
			static Delegate cb_modifier_Ljava_lang_String_;
			static Delegate cb_text_Ljava_lang_String_;
			static Delegate cb_type_Ljava_lang_String_;
			/// <summary>
			/// Registered with GetBuildHandler, so a C# builder subclass can supply the object that
			/// Java callers receive.
			/// </summary>
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText Build ();

			/// <summary>
			/// The list parameter crosses JNI as a java.util.List, converted in both the connector
			/// path and BuilderInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("components", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetComponents_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Components (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> p0);

			/// <summary>
			/// Takes a boxed Java Double, so null can be passed through as a null Java reference.
			/// </summary>
			[global::Android.Runtime.Register ("degrees", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetDegrees_Ljava_lang_Double_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Degrees (global::Java.Lang.Double p0);

			[global::Android.Runtime.Register ("drivingSide", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetDrivingSide_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder DrivingSide (string p0);

			[global::Android.Runtime.Register ("modifier", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetModifier_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Modifier (string p0);

			[global::Android.Runtime.Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetText_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Text (string p0);

			[global::Android.Runtime.Register ("type", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetType_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Type (string p0);

			/// <summary>
			/// Same as the outer class_ref, but resolves the Builder's own Java class through
			/// Builder._members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points calls made through this type at the Builder's method-ID cache. BuilderInvoker
			/// replaces it with its own.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor used by the runtime and by BuilderInvoker. It does not create a
			/// Java object.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/constructor[@name='BannerText.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a Java builder when this managed object is already being bound to
				// one.
				if (Handle != IntPtr.Zero)
					return;

				const string __id = "()V";
				// Same three steps as the BannerText constructor: start creation for the runtime
				// subclass type, take ownership of the local reference, then run the Java ()V
				// constructor.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

#pragma warning disable 0169
			/// <summary>
			/// Builds and caches the delegate for n_Build on first request.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Returns a local reference to the Java object behind the managed BannerText that the
			/// override built.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			static Delegate GetComponents_Ljava_util_List_Handler ()
			{
				if (cb_components_Ljava_util_List_ == null)
					cb_components_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Components_Ljava_util_List_);
				return cb_components_Ljava_util_List_;
			}

			/// <summary>
			/// Setter connector target. It also receives the list argument, whose reference belongs
			/// to the Java caller.
			/// </summary>
			static IntPtr n_Components_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer wraps the incoming Java list without taking over the caller's
				// reference.
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// The Builder returned by the override goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Components (p0));
			}

			static Delegate GetDegrees_Ljava_lang_Double_Handler ()
			{
				if (cb_degrees_Ljava_lang_Double_ == null)
					cb_degrees_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Degrees_Ljava_lang_Double_);
				return cb_degrees_Ljava_lang_Double_;
			}

			static IntPtr n_Degrees_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the Java Double argument without taking ownership. A null reference
				// becomes null.
				global::Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Degrees (p0));
			}

			static Delegate GetDrivingSide_Ljava_lang_String_Handler ()
			{
				if (cb_drivingSide_Ljava_lang_String_ == null)
					cb_drivingSide_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DrivingSide_Ljava_lang_String_);
				return cb_drivingSide_Ljava_lang_String_;
			}

			static IntPtr n_DrivingSide_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the Java string into a managed string. DoNotTransfer leaves the
				// caller's reference untouched, so nothing needs deleting here.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.DrivingSide (p0));
			}

			static Delegate GetModifier_Ljava_lang_String_Handler ()
			{
				if (cb_modifier_Ljava_lang_String_ == null)
					cb_modifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Modifier_Ljava_lang_String_);
				return cb_modifier_Ljava_lang_String_;
			}

			/// <summary>
			/// Same conversion as n_DrivingSide_Ljava_lang_String_, forwarding the copied string to
			/// the Modifier override.
			/// </summary>
			static IntPtr n_Modifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Modifier (p0));
			}

			static Delegate GetText_Ljava_lang_String_Handler ()
			{
				if (cb_text_Ljava_lang_String_ == null)
					cb_text_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Text_Ljava_lang_String_);
				return cb_text_Ljava_lang_String_;
			}

			/// <summary>
			/// Same conversion as n_DrivingSide_Ljava_lang_String_, forwarding to the Text
			/// override.
			/// </summary>
			static IntPtr n_Text_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Text (p0));
			}

			static Delegate GetType_Ljava_lang_String_Handler ()
			{
				if (cb_type_Ljava_lang_String_ == null)
					cb_type_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Type_Ljava_lang_String_);
				return cb_type_Ljava_lang_String_;
			}

			/// <summary>
			/// Same conversion as n_DrivingSide_Ljava_lang_String_, forwarding to the Type
			/// override.
			/// </summary>
			static IntPtr n_Type_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Type (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds the nested Java class name to the managed Builder type. Builder's class_ref,
			/// threshold members and connectors resolve through it.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerText$Builder", typeof (Builder));
		}

		/// <summary>
		/// Concrete class the runtime creates when a Java builder reaches C# with no managed
		/// subclass behind it. Each override calls the Java method through JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerText$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			/// <summary>
			/// The only constructor: it always wraps an existing Java builder handle.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			/// <summary>
			/// Returns the invoker's own _members, so the calls below use method IDs cached against
			/// BuilderInvoker.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText Build ()
			{
				// Same name-and-signature key form as the static calls in BannerText.
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/BannerText;";
				// InvokeAbstractObjectMethod makes a virtual call, so the implementation in the
				// Java object's concrete class runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='components' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.BannerComponents&gt;']]"
			[Register ("components", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetComponents_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Components (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> p0)
			{
				const string __id = "components.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				// Converts the managed list into a Java list local reference. This method owns
				// that reference and frees it in finally.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs after the call returns or throws. Only the argument is freed; the
					// result reference belongs to the returned wrapper.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='degrees' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("degrees", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetDegrees_Ljava_lang_Double_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Degrees (global::Java.Lang.Double p0)
			{
				// Calls the Java degrees setter and wraps the returned builder.
				const string __id = "degrees.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null goes to Java as a null reference. A non-null handle is borrowed from its
				// wrapper, so no finally block is needed.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='drivingSide' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("drivingSide", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetDrivingSide_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder DrivingSide (string p0)
			{
				// Calls the Java drivingSide setter with a Java copy of the string and wraps the
				// returned builder.
				const string __id = "drivingSide.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				// NewString creates a local reference owned here. The finally block frees it even
				// if the Java method throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='modifier' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("modifier", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetModifier_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Modifier (string p0)
			{
				// Calls the Java modifier setter. The string argument has the same ownership and
				// cleanup as in DrivingSide.
				const string __id = "modifier.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='text' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetText_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Text (string p0)
			{
				// Calls the Java text setter. The string argument has the same ownership and
				// cleanup as in DrivingSide.
				const string __id = "text.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText.Builder']/method[@name='type' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("type", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetType_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder Type (string p0)
			{
				// Calls the Java type setter. The string argument has the same ownership and
				// cleanup as in DrivingSide.
				const string __id = "type.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Binds the builder's Java class to BuilderInvoker with a separate JniPeerMembers
			/// instance, so its method IDs are cached apart from Builder._members.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerText$Builder", typeof (BannerText.BuilderInvoker));
		}
	}

	/// <summary>
	/// Concrete class used when a Java BannerText reaches C# with no managed subclass behind it,
	/// for example results from FromJson, Build, ToBuilder's Java side or n_Build callers. Each
	/// accessor calls the Java method virtually.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerText", DoNotGenerateAcw=true)]
	internal class BannerTextInvoker : BannerText {

		/// <summary>
		/// Wraps an existing Java BannerText. transfer decides whether the given reference is taken
		/// over.
		/// </summary>
		public BannerTextInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Uses the invoker's own method-ID cache instead of the one in BannerText.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='components' and count(parameter)=0]"
		[Register ("components", "()Ljava/util/List;", "GetComponentsHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> Components ()
		{
			// Calls the Java components accessor with no arguments.
			const string __id = "components.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// FromJniHandle takes over the returned local reference and exposes the Java list
			// through IList.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='degrees' and count(parameter)=0]"
		[Register ("degrees", "()Ljava/lang/Double;", "GetDegreesHandler")]
		public override unsafe global::Java.Lang.Double Degrees ()
		{
			// Calls the Java degrees accessor.
			const string __id = "degrees.()Ljava/lang/Double;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Yields a boxed Java Double, or null when the Java method returns null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='drivingSide' and count(parameter)=0]"
		[Register ("drivingSide", "()Ljava/lang/String;", "GetDrivingSideHandler")]
		public override unsafe string DrivingSide ()
		{
			// Calls the Java drivingSide accessor.
			const string __id = "drivingSide.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetString copies the Java string and, with TransferLocalRef, frees the local
			// reference afterwards. A null Java string gives null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='modifier' and count(parameter)=0]"
		[Register ("modifier", "()Ljava/lang/String;", "GetModifierHandler")]
		public override unsafe string Modifier ()
		{
			const string __id = "modifier.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='text' and count(parameter)=0]"
		[Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public override unsafe string Text ()
		{
			const string __id = "text.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerText$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder ToBuilder ()
		{
			// Returns the Java object's builder, wrapped as BuilderInvoker when it has no managed
			// peer.
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/BannerText$Builder;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerText']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public override unsafe string Type ()
		{
			// Same string handling as DrivingSide, for the Java type accessor.
			const string __id = "type.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Binds the BannerText Java class to BannerTextInvoker for the virtual calls above, kept
		/// apart from BannerText._members.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerText", typeof (BannerTextInvoker));
	}
}
