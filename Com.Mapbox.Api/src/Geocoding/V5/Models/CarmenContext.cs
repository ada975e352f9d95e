/*
 * Binds a Java model class and its nested builder into .NET, so managed code can read a context
 * entry's string fields, convert it to and from JSON, and copy or assemble one through a builder.
 * Calls go two ways. Managed calls on a bound Java object pass through the invoker classes at the
 * end, which look up the Java method by name and signature and call it over JNI. Java calls on a
 * managed subclass arrive through the static n_ callbacks, which find the managed peer and call
 * its override. Each callback delegate is built lazily and cached in a static field, each binding
 * type keeps one shared table of Java members, and JniHandleOwnership decides at each crossing who
 * releases the JNI reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Geocoding.V5.Models {

	/// <summary>
	/// Abstract binding for the Java class. DoNotGenerateAcw means no Java wrapper class is emitted
	/// for it, so Java instances whose class has no managed subclass are wrapped by
	/// CarmenContextInvoker below.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/geocoding/v5/models/CarmenContext", DoNotGenerateAcw = true)]
	public abstract class CarmenContext : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Handle of the Java class object, read from the shared member table; new hides the
		/// inherited property so lookups use this class rather than the base.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base type at this class's member table, so method lookups by name and
		/// signature resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, tells the runtime which Java class and managed type
		/// this binding stands for; the runtime compares them with an object's actual type when
		/// choosing how to dispatch calls such as ToJson.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether the new wrapper takes over the
		/// given JNI reference or leaves it with the caller.
		/// </summary>
		protected CarmenContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table shared by every instance: it resolves Java method IDs from the
		/// name-plus-signature keys used below, and is keyed to the JNI class name, which uses
		/// slashes between package parts.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/geocoding/v5/models/CarmenContext", typeof (CarmenContext));
		/// <summary>
		/// Creates a new Java object for a managed subclass by running the Java no-argument
		/// constructor; the signature ()V means no parameters and a void result.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe CarmenContext () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer may already be attached when the Java side created this object first;
			// returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets the start step allocate the Java class that matches the
			// runtime subclass, not the abstract class itself.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is set before the Java constructor runs, so any call from Java back into
			// this object during construction finds this managed peer; the wrapper now owns the
			// local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object that was just bound.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the category callback; null until GetCategoryHandler is first
		/// called.
		/// </summary>
		static Delegate cb_category;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute below; the runtime calls it when registering a managed
		/// override, and it builds the JNI-callable delegate once and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetCategoryHandler ()
		{
			if (cb_category == null)
				cb_category = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Category);
			return cb_category;
		}

		/// <summary>
		/// Abstract read of the category string; the signature ()Ljava/lang/String; describes a
		/// call with no arguments that returns a Java String.
		/// </summary>
		[Register ("category", "()Ljava/lang/String;", "GetCategoryHandler")]
		public abstract string Category ();
		/// <summary>
		/// Entry point when Java calls category() on an object whose managed class overrides
		/// Category; jnienv and native__this come straight from the JNI call.
		/// </summary>
		static IntPtr n_Category (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the caller's JNI frame; the lookup
			// returns the managed peer without taking over that reference.
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the managed result back as a new local Java string, which the Java caller
			// receives.
			return JNIEnv.NewString (__this.Category ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Static factory for a new builder; it is invoked on the class, so no Java instance is
		/// passed.
		/// </summary>
		[Register ("builder", "()Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder InvokeBuilder ()
		{
			const string __id = "builder.()Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
			try {
				// Null argument pointer because the Java method takes no parameters.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Ownership of the returned local reference moves to the wrapper; the wrapper's
				// managed type is chosen from the Java object's class.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Parses JSON text into a new instance by calling the static Java method with one String
		/// argument.
		/// </summary>
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext;", "")]
		public static unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext FromJson (string p0)
		{
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext;";
			// Copies the managed string into a Java string held as a local reference, which must
			// be freed after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One-slot argument array on the stack, matching the single parameter in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Ownership of the returned local reference passes to the new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether or not the call throws, so the argument string's local reference
				// does not outlive this method.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}


		/// <summary>
		/// Cached callback for id, filled on first use by GetIdHandler; the getters for maki,
		/// shortCode, text and wikidata below repeat the category pattern under their own names.
		/// </summary>
		static Delegate cb_id;
#pragma warning disable 0169
		static Delegate GetIdHandler ()
		{
			if (cb_id == null)
				cb_id = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Id);
			return cb_id;
		}

		/// <summary>
		/// Abstract read of the id string, reachable from Java through GetIdHandler.
		/// </summary>
		[Register ("id", "()Ljava/lang/String;", "GetIdHandler")]
		public abstract string Id ();
		/// <summary>
		/// Java-to-managed bridge for id(): finds the peer without taking the reference and returns
		/// its result as a new local Java string.
		/// </summary>
		static IntPtr n_Id (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for maki, created on first use.
		/// </summary>
		static Delegate cb_maki;
#pragma warning disable 0169
		static Delegate GetMakiHandler ()
		{
			if (cb_maki == null)
				cb_maki = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Maki);
			return cb_maki;
		}

		/// <summary>
		/// Abstract read of the maki string.
		/// </summary>
		[Register ("maki", "()Ljava/lang/String;", "GetMakiHandler")]
		public abstract string Maki ();
		/// <summary>
		/// Bridges Java maki() calls to the managed override.
		/// </summary>
		static IntPtr n_Maki (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Maki ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for shortCode, created on first use.
		/// </summary>
		static Delegate cb_shortCode;
#pragma warning disable 0169
		static Delegate GetShortCodeHandler ()
		{
			if (cb_shortCode == null)
				cb_shortCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ShortCode);
			return cb_shortCode;
		}

		/// <summary>
		/// Abstract read of the shortCode string.
		/// </summary>
		[Register ("shortCode", "()Ljava/lang/String;", "GetShortCodeHandler")]
		public abstract string ShortCode ();
		/// <summary>
		/// Bridges Java shortCode() calls to the managed override.
		/// </summary>
		static IntPtr n_ShortCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ShortCode ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for text, created on first use.
		/// </summary>
		static Delegate cb_text;
#pragma warning disable 0169
		static Delegate GetTextHandler ()
		{
			if (cb_text == null)
				cb_text = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Text);
			return cb_text;
		}

		/// <summary>
		/// Abstract read of the text string.
		/// </summary>
		[Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public abstract string Text ();
		/// <summary>
		/// Bridges Java text() calls to the managed override.
		/// </summary>
		static IntPtr n_Text (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Text ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for toBuilder, the only getter-style callback here that returns an
		/// object rather than a string.
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Returns a builder for this instance; the signature shows no arguments and the nested
		/// Builder class as the result, with $ separating the nested class name.
		/// </summary>
		[Register ("toBuilder", "()Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder ToBuilder ();
		/// <summary>
		/// Bridges a Java toBuilder() call to the managed override.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference to the builder's Java object for the
			// caller, so the managed wrapper keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for toJson; ToJson has a body and is virtual rather than abstract, so
		/// this callback matters only to a managed subclass that overrides it.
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
		/// Bridges a Java toJson() call to the managed ToJson.
		/// </summary>
		static IntPtr n_ToJson (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToJson ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Serializes this object to JSON by calling the Java toJson method. CarmenContextInvoker
		/// does not override it, so this call is also what reaches Java for invoker instances.
		/// </summary>
		[Register ("toJson", "()Ljava/lang/String;", "GetToJsonHandler")]
		public virtual unsafe string ToJson ()
		{
			const string __id = "toJson.()Ljava/lang/String;";
			try {
				// InvokeVirtualObjectMethod uses the threshold members above to choose between a
				// direct call on this Java class and a virtual call that reaches subclass
				// overrides.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned Java string to a managed string and releases its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Returns the Gson TypeAdapter that the Java class supplies for reading and writing its
		/// JSON form with the given Gson instance.
		/// </summary>
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Gson is passed to Java as a null reference rather than being rejected
				// here; what happens next depends on the Java method.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The adapter comes back as a local reference owned by the new wrapper.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for wikidata, created on first use.
		/// </summary>
		static Delegate cb_wikidata;
#pragma warning disable 0169
		static Delegate GetWikidataHandler ()
		{
			if (cb_wikidata == null)
				cb_wikidata = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Wikidata);
			return cb_wikidata;
		}

		/// <summary>
		/// Abstract read of the wikidata string.
		/// </summary>
		[Register ("wikidata", "()Ljava/lang/String;", "GetWikidataHandler")]
		public abstract string Wikidata ();
		/// <summary>
		/// Bridges Java wikidata() calls to the managed override and returns the string as a new
		/// local reference.
		/// </summary>
		static IntPtr n_Wikidata (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CarmenContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Wikidata ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']"
		[Register ("com/mapbox/api/geocoding/v5/models/CarmenContext$Builder", DoNotGenerateAcw = true)]
		public abstract class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Builder members mirror the outer class; this is the class handle of the nested Java
			/// builder class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Builder calls resolve through the builder's own member table, not the outer class's.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold members for the builder, used the same way as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder; BuilderInvoker's constructor goes through here.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Shared member table for the nested Java class, whose JNI name puts $ before Builder.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/geocoding/v5/models/CarmenContext$Builder", typeof (Builder));

			/// <summary>
			/// Creates a new Java builder for a managed subclass in the same three steps as the
			/// outer constructor: stop if a peer is already bound, allocate for the runtime type
			/// and bind the handle, then run the Java constructor.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			/// <summary>
			/// Cached callback for build, created on the first call to GetBuildHandler.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Produces the finished model object from the values set on this builder.
			/// </summary>
			[Register ("build", "()Lcom/mapbox/api/geocoding/v5/models/CarmenContext;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext Build ();
			/// <summary>
			/// Bridges Java build() to the managed override; the result goes back as a new local
			/// reference to the built object's Java peer.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the category setter; the suffix in its name encodes the String
			/// parameter, which keeps it apart from the getter's cb_category in the outer class.
			/// </summary>
			static Delegate cb_category_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate type has one more IntPtr than the getters' because the setter's String
			/// argument arrives as its own JNI reference.
			/// </summary>
			static Delegate GetCategory_Ljava_lang_String_Handler ()
			{
				if (cb_category_Ljava_lang_String_ == null)
					cb_category_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Category_Ljava_lang_String_);
				return cb_category_Ljava_lang_String_;
			}

			/// <summary>
			/// Setter that returns a Builder, so calls can be chained, as in
			/// Category(a).Id(b).Build(); the builder returned is whatever the implementation gives
			/// back.
			/// </summary>
			[Register ("category", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetCategory_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Category (string p0);
			/// <summary>
			/// Java-to-managed bridge for the category setter.
			/// </summary>
			static IntPtr n_Category_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the incoming Java string into a managed string without taking its
				// reference, which stays with the Java caller.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the override goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Category (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the id setter; the setters for maki, shortCode, text and
			/// wikidata below repeat the category setter's pattern under their own names.
			/// </summary>
			static Delegate cb_id_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetId_Ljava_lang_String_Handler ()
			{
				if (cb_id_Ljava_lang_String_ == null)
					cb_id_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Id_Ljava_lang_String_);
				return cb_id_Ljava_lang_String_;
			}

			/// <summary>
			/// Sets id and returns a builder for chaining.
			/// </summary>
			[Register ("id", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetId_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Id (string p0);
			/// <summary>
			/// Bridges Java id(String) to the managed override, reading the argument without owning
			/// it.
			/// </summary>
			static IntPtr n_Id_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Id (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the maki setter.
			/// </summary>
			static Delegate cb_maki_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetMaki_Ljava_lang_String_Handler ()
			{
				if (cb_maki_Ljava_lang_String_ == null)
					cb_maki_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Maki_Ljava_lang_String_);
				return cb_maki_Ljava_lang_String_;
			}

			/// <summary>
			/// Sets maki and returns a builder for chaining.
			/// </summary>
			[Register ("maki", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetMaki_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Maki (string p0);
			/// <summary>
			/// Bridges Java maki(String) to the managed override.
			/// </summary>
			static IntPtr n_Maki_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Maki (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the shortCode setter.
			/// </summary>
			static Delegate cb_shortCode_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetShortCode_Ljava_lang_String_Handler ()
			{
				if (cb_shortCode_Ljava_lang_String_ == null)
					cb_shortCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ShortCode_Ljava_lang_String_);
				return cb_shortCode_Ljava_lang_String_;
			}

			/// <summary>
			/// Sets shortCode and returns a builder for chaining.
			/// </summary>
			[Register ("shortCode", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetShortCode_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder ShortCode (string p0);
			/// <summary>
			/// Bridges Java shortCode(String) to the managed override.
			/// </summary>
			static IntPtr n_ShortCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShortCode (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the text setter.
			/// </summary>
			static Delegate cb_text_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetText_Ljava_lang_String_Handler ()
			{
				if (cb_text_Ljava_lang_String_ == null)
					cb_text_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Text_Ljava_lang_String_);
				return cb_text_Ljava_lang_String_;
			}

			/// <summary>
			/// Sets text and returns a builder for chaining.
			/// </summary>
			[Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetText_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Text (string p0);
			/// <summary>
			/// Bridges Java text(String) to the managed override.
			/// </summary>
			static IntPtr n_Text_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Text (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached callback for the wikidata setter.
			/// </summary>
			static Delegate cb_wikidata_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetWikidata_Ljava_lang_String_Handler ()
			{
				if (cb_wikidata_Ljava_lang_String_ == null)
					cb_wikidata_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Wikidata_Ljava_lang_String_);
				return cb_wikidata_Ljava_lang_String_;
			}

			/// <summary>
			/// Sets wikidata and returns a builder for chaining.
			/// </summary>
			[Register ("wikidata", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetWikidata_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Wikidata (string p0);
			/// <summary>
			/// Bridges Java wikidata(String) to the managed override.
			/// </summary>
			static IntPtr n_Wikidata_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CarmenContext.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Wikidata (p0));
			}
#pragma warning restore 0169

		}
		/// <summary>
		/// Wraps a Java builder whose class has no managed subclass, forwarding each abstract
		/// member to the Java method of the same name and signature.
		/// </summary>
		[Register ("com/mapbox/api/geocoding/v5/models/CarmenContext$Builder", DoNotGenerateAcw = true)]
		internal class BuilderInvoker : CarmenContext.Builder {

			/// <summary>
			/// The runtime uses this handle-and-ownership constructor to wrap an incoming Java
			/// builder; transfer says whether the wrapper takes over that reference.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Plain JniPeerMembers table for the same Java class, hiding the base table so invoker
			/// calls resolve here; ThresholdClass is not overridden, so the Builder value applies.
			/// </summary>
			internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/geocoding/v5/models/CarmenContext$Builder", typeof (BuilderInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the invoker type as the managed threshold type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/geocoding/v5/models/CarmenContext;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext Build ()
			{
				// Each key is the method name, a dot, then the JNI signature; the member table
				// resolves the method ID from it.
				const string __id = "build.()Lcom/mapbox/api/geocoding/v5/models/CarmenContext;";
				try {
					// Makes a virtual call on the Java object, since the abstract Java method has
					// no body of its own to call directly.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The built model object comes back as a local reference owned by the new
					// wrapper, whose managed type is chosen from the Java object's class.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='category' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("category", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetCategory_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Category (string p0)
			{
				const string __id = "category.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				// Converts the value to a Java string for the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Virtual call of the Java setter with the single string argument.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the argument's local reference whether the call returned or threw; by
					// then the builder result has already been wrapped.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='id' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("id", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetId_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Id (string p0)
			{
				// Id setter forwarded to Java with the same argument handling as Category.
				const string __id = "id.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the id argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='maki' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("maki", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetMaki_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Maki (string p0)
			{
				// Maki setter forwarded to Java like Category.
				const string __id = "maki.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the maki argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='shortCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("shortCode", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetShortCode_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder ShortCode (string p0)
			{
				// ShortCode setter forwarded to Java like Category.
				const string __id = "shortCode.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the shortCode argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='text' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetText_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Text (string p0)
			{
				// Text setter forwarded to Java like Category.
				const string __id = "text.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the text argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext.Builder']/method[@name='wikidata' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("wikidata", "(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetWikidata_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder Wikidata (string p0)
			{
				// Wikidata setter forwarded to Java like Category.
				const string __id = "wikidata.(Ljava/lang/String;)Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the wikidata argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

	}

	/// <summary>
	/// Wraps a Java instance of the abstract model class that has no managed subclass, so each
	/// getter and toBuilder forwards straight to the Java object.
	/// </summary>
	[Register ("com/mapbox/api/geocoding/v5/models/CarmenContext", DoNotGenerateAcw = true)]
	internal class CarmenContextInvoker : CarmenContext {

		/// <summary>
		/// Constructor the runtime uses to wrap an existing Java handle.
		/// </summary>
		public CarmenContextInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Hides the base member table with one keyed to the invoker type, so the overrides below
		/// resolve their method IDs here.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/geocoding/v5/models/CarmenContext", typeof (CarmenContextInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker as the managed threshold type; ToJson is not overridden, because the
		/// base class's virtual call already reaches the Java method.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='category' and count(parameter)=0]"
		[Register ("category", "()Ljava/lang/String;", "GetCategoryHandler")]
		public override unsafe string Category ()
		{
			// Each getter takes the same path: look up the method by this key, make a virtual call
			// with no arguments, then convert the returned Java string to managed and release its
			// local reference.
			const string __id = "category.()Ljava/lang/String;";
			try {
				// Virtual call because the Java method is abstract.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef lets the conversion free the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='id' and count(parameter)=0]"
		[Register ("id", "()Ljava/lang/String;", "GetIdHandler")]
		public override unsafe string Id ()
		{
			// Forwards id the same way as Category.
			const string __id = "id.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='maki' and count(parameter)=0]"
		[Register ("maki", "()Ljava/lang/String;", "GetMakiHandler")]
		public override unsafe string Maki ()
		{
			// Forwards maki the same way as Category.
			const string __id = "maki.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='shortCode' and count(parameter)=0]"
		[Register ("shortCode", "()Ljava/lang/String;", "GetShortCodeHandler")]
		public override unsafe string ShortCode ()
		{
			// Forwards shortCode the same way as Category.
			const string __id = "shortCode.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='text' and count(parameter)=0]"
		[Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public override unsafe string Text ()
		{
			// Forwards text the same way as Category.
			const string __id = "text.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder ToBuilder ()
		{
			// Forwards toBuilder to Java and wraps the returned Java builder.
			const string __id = "toBuilder.()Lcom/mapbox/api/geocoding/v5/models/CarmenContext$Builder;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The wrapper takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Geocoding.V5.Models.CarmenContext.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.geocoding.v5.models']/class[@name='CarmenContext']/method[@name='wikidata' and count(parameter)=0]"
		[Register ("wikidata", "()Ljava/lang/String;", "GetWikidataHandler")]
		public override unsafe string Wikidata ()
		{
			// Forwards wikidata the same way as Category.
			const string __id = "wikidata.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

}
