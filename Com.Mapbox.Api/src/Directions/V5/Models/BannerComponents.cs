/*
 * Exposes the Java BannerComponents banner model and its Builder to managed code through JNI, in
 * both directions. Managed callers reach Java through the static FromJson, InvokeBuilder and
 * TypeAdapter calls, through CompareTo, and through the BuilderInvoker setters. Each of these
 * looks up a JNI method ID once, caches it in a static field, and then calls into Java. Java
 * callers reach managed overrides through the n_ callbacks, which the Get...Handler methods hand
 * out as cached delegates. Each JniPeerMembers table and class_ref handle is shared by all
 * instances of its type. A Builder's setters return a Builder, so calls chain until Build produces
 * a BannerComponents.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	/// <summary>
	/// <para>A banner component represents an image or text that you'd want to display at a given moment</para>
	/// <para>For example, the name of a street or directions to take</para>
	/// </summary>
	/// <java-name>
	/// com/mapbox/api/directions/v5/models/BannerComponents
	/// </java-name>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerComponents", DoNotGenerateAcw=true)]
	public abstract class BannerComponents : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject, global::Java.Lang.IComparable {

		/// <summary>
		/// Peer-member table bound to the Java class name. class_ref, the no-argument constructor
		/// and CompareTo all resolve their Java class and instance methods through this one static
		/// table.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerComponents", typeof (BannerComponents));

		/// <summary>
		/// JNI handle of the Java BannerComponents class. The static method lookups and calls below
		/// (builder, fromJson, typeAdapter) use it as their target class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's own table rather than the base class's, so that instance calls such
		/// as CompareTo resolve against the BannerComponents Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class handle this managed type is bound to. The base object uses it, together
		/// with ThresholdType, to relate a managed instance to its Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type recorded in _members, which here is typeof(BannerComponents).
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer states whether this wrapper takes over
		/// the given reference or only borrows it.
		/// </summary>
		protected BannerComponents (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary><para>Constructor for a new BannerComponents instance</para></summary>
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/constructor[@name='BannerComponents' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BannerComponents () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this peer. Returning
			// here avoids creating a second Java instance for the same managed object.
			if (((Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object through its no-argument constructor, using the runtime type
			// of this instance so that a managed subclass gets a matching Java object.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Attaches the new Java object to this wrapper and takes over its local reference.
			// This must happen before FinishCreateInstance, which works on this instance's handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed abbreviation callback. It is built on first
		/// request and reused after that.
		/// </summary>
		static Delegate cb_abbreviation;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Abbreviation names this handler. The delegate it returns wraps
		/// n_Abbreviation, and it is created only while cb_abbreviation is still null.
		/// </summary>
		static Delegate GetAbbreviationHandler ()
		{
			if (cb_abbreviation == null)
				cb_abbreviation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Abbreviation);
			return cb_abbreviation;
		}

		/// <summary>
		/// Entry point for Java calls to abbreviation(). It looks up the managed peer for the Java
		/// object without taking ownership of the borrowed reference, calls the managed override,
		/// and returns the string as a new Java string reference.
		/// </summary>
		static IntPtr n_Abbreviation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Abbreviation ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the abbreviationPriority callback, created lazily in the same way as
		/// cb_abbreviation.
		/// </summary>
		static Delegate cb_abbreviationPriority;
#pragma warning disable 0169
		static Delegate GetAbbreviationPriorityHandler ()
		{
			if (cb_abbreviationPriority == null)
				cb_abbreviationPriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AbbreviationPriority);
			return cb_abbreviationPriority;
		}

		/// <summary>
		/// Entry point for Java calls to abbreviationPriority(). The Integer that the managed
		/// override returns is handed back to Java as a new local reference.
		/// </summary>
		static IntPtr n_AbbreviationPriority (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AbbreviationPriority ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the active callback, created lazily.
		/// </summary>
		static Delegate cb_active;
#pragma warning disable 0169
		static Delegate GetActiveHandler ()
		{
			if (cb_active == null)
				cb_active = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Active);
			return cb_active;
		}

		/// <summary>
		/// Entry point for Java calls to active(). It resolves the peer, calls the managed
		/// override, and returns its Boolean to Java as a local reference.
		/// </summary>
		static IntPtr n_Active (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Active ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI ID of the static builder() method. IntPtr.Zero means it has not been looked
		/// up yet.
		/// </summary>
		static IntPtr id_builder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder InvokeBuilder ()
		{
			// The lookup runs only on the first call. Later calls reuse the cached ID.
			if (id_builder == IntPtr.Zero)
				id_builder = JNIEnv.GetStaticMethodID (class_ref, "builder", "()Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
			try {
				// Calls builder() and wraps the result, taking over the returned local reference.
				// The declared type is the abstract Builder, so the object that comes back must be
				// a wrapper able to make the Java calls itself, as BuilderInvoker does.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_builder), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the typed compareTo(BannerComponents) callback. It is created lazily
		/// and named by the Register attribute on the virtual CompareTo overload.
		/// </summary>
		static Delegate cb_compareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_Handler ()
		{
			if (cb_compareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_ == null)
				cb_compareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_);
			return cb_compareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_;
		}

		/// <summary>
		/// Entry point for Java calls to compareTo(BannerComponents). Both this and the argument
		/// are borrowed references, so neither wrapper takes ownership. The managed result is
		/// passed back unchanged.
		/// </summary>
		static int n_CompareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary><para>Used to compare two BannerComponents instance</para></summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.BannerComponents']]"
		[Register ("compareTo", "(Lcom/mapbox/api/directions/v5/models/BannerComponents;)I", "GetCompareTo_Lcom_mapbox_api_directions_v5_models_BannerComponents_Handler")]
		public virtual unsafe int CompareTo (global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents p0)
		{
			// Identifies the Java method by name plus JNI signature. The typed overload is told
			// apart from compareTo(Object) only by the signature part.
			const string __id = "compareTo.(Lcom/mapbox/api/directions/v5/models/BannerComponents;)I";
			// A one-slot argument buffer on the stack. A null p0 is passed as IntPtr.Zero, which
			// Java sees as null.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Uses virtual dispatch, so a Java subclass's compareTo runs. The int it returns comes
			// back as is, for example negative, zero or positive.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the directions callback, created lazily.
		/// </summary>
		static Delegate cb_directions;
#pragma warning disable 0169
		static Delegate GetDirectionsHandler ()
		{
			if (cb_directions == null)
				cb_directions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Directions);
			return cb_directions;
		}

		/// <summary>
		/// Entry point for Java calls to directions(). The managed IList&lt;string&gt; is converted
		/// into a Java list, and its local reference is handed to the caller.
		/// </summary>
		static IntPtr n_Directions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<string>.ToLocalJniHandle (__this.Directions ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI ID of the static fromJson(String) method. It is looked up on the first call.
		/// </summary>
		static IntPtr id_fromJson_Ljava_lang_String_;
		/// <summary>
		/// <para>This takes a given String to generate a BannerComponents object</para>
		/// <para>This is usually mimics the Directions API response formatting from JSON into a POJO</para>
		/// </summary>
		/// <java-name>
		/// fromJson
		/// </java-name>
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents FromJson (string? p0)
		{
			if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
				id_fromJson_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents;");
			// Copies the managed string into a new Java string local reference. The finally block
			// deletes it after the call, whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {
				// The Java result's local reference is taken over by the returned wrapper, so only
				// the argument reference needs explicit cleanup.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the imageBaseUrl callback, created lazily.
		/// </summary>
		static Delegate cb_imageBaseUrl;
#pragma warning disable 0169
		static Delegate GetImageBaseUrlHandler ()
		{
			if (cb_imageBaseUrl == null)
				cb_imageBaseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ImageBaseUrl);
			return cb_imageBaseUrl;
		}

		/// <summary>
		/// Entry point for Java calls to imageBaseUrl(). The managed string is returned as a new
		/// Java string reference.
		/// </summary>
		static IntPtr n_ImageBaseUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ImageBaseUrl ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the text callback, created lazily.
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
		/// Entry point for Java calls to text(). It follows the same peer lookup and string
		/// conversion as n_Abbreviation.
		/// </summary>
		static IntPtr n_Text (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Text ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the toBuilder callback, created lazily.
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
		/// Entry point for Java calls to toBuilder(). The Builder from the managed override is
		/// returned to Java as a local reference.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the type callback, created lazily.
		/// </summary>
		static Delegate cb_type;
#pragma warning disable 0169
		static Delegate GetTypeHandler ()
		{
			if (cb_type == null)
				cb_type = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Type);
			return cb_type;
		}

		/// <summary>
		/// Entry point for Java calls to type(). The managed string is returned as a new Java
		/// string reference.
		/// </summary>
		static IntPtr n_Type (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Type ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI ID of the static typeAdapter(Gson) method. It is looked up on first use.
		/// </summary>
		static IntPtr id_typeAdapter_Lcom_google_gson_Gson_;
		/// <summary>
		/// <para>An adapter typically needed if using Gson to serialize/deserialize this object</para>
		/// </summary>
		/// <returns>
		/// <para>a Gson type adapter for proper deserialization</para>
		/// </returns>
		/// <java-name>
		/// typeAdapter
		/// </java-name>
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter? TypeAdapter (global::GoogleGson.Gson? p0)
		{
			if (id_typeAdapter_Lcom_google_gson_Gson_ == IntPtr.Zero)
				id_typeAdapter_Lcom_google_gson_Gson_ = JNIEnv.GetStaticMethodID (class_ref, "typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;");
			JValue* __args = stackalloc JValue [1];
			// A null Gson is passed to Java as null. Otherwise the existing handle is lent to the
			// call without creating a new reference, so there is nothing to free afterward.
			__args [0] = new JValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				// The returned TypeAdapter wrapper takes over the Java local reference.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (JNIEnv.CallStaticObjectMethod  (class_ref, id_typeAdapter_Lcom_google_gson_Gson_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the untyped compareTo(Object) callback. It backs the abstract
		/// CompareTo(Java.Lang.Object) below.
		/// </summary>
		static Delegate cb_compareTo_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
		{
			if (cb_compareTo_Ljava_lang_Object_ == null)
				cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
			return cb_compareTo_Ljava_lang_Object_;
		}

		/// <summary>
		/// Entry point for Java calls to compareTo(Object). The argument is wrapped as a plain
		/// Java.Lang.Object without ownership, and the abstract managed CompareTo decides the
		/// result.
		/// </summary>
		static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object o = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (o);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public abstract int CompareTo (global::Java.Lang.Object? o);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='abbreviation' and count(parameter)=0]"
		[Register ("abbreviation", "()Ljava/lang/String;", "GetAbbreviationHandler")]
		public abstract unsafe string? Abbreviation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='abbreviationPriority' and count(parameter)=0]"
		[Register ("abbreviationPriority", "()Ljava/lang/Integer;", "GetAbbreviationPriorityHandler")]
		public abstract unsafe global::Java.Lang.Integer? AbbreviationPriority ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='active' and count(parameter)=0]"
		[Register ("active", "()Ljava/lang/Boolean;", "GetActiveHandler")]
		public abstract unsafe global::Java.Lang.Boolean? Active ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='directions' and count(parameter)=0]"
		[Register ("directions", "()Ljava/util/List;", "GetDirectionsHandler")]
		public abstract unsafe global::System.Collections.Generic.IList<string>? Directions ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='imageBaseUrl' and count(parameter)=0]"
		[Register ("imageBaseUrl", "()Ljava/lang/String;", "GetImageBaseUrlHandler")]
		public abstract unsafe string? ImageBaseUrl ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='text' and count(parameter)=0]"
		[Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public abstract unsafe string? Text ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetToBuilderHandler")]
		public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? ToBuilder ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public abstract unsafe string? Type ();

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']"
		[Register ("com/mapbox/api/directions/v5/models/BannerComponents$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {

			/// <summary>
			/// The Builder's own peer table, bound to the nested Java class
			/// BannerComponents$Builder. It is separate from the outer class's _members.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerComponents$Builder", typeof (Builder));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='abbreviation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("abbreviation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetAbbreviation_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Abbreviation (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='abbreviationPriority' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
			[Register ("abbreviationPriority", "(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetAbbreviationPriority_Ljava_lang_Integer_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? AbbreviationPriority (global::Java.Lang.Integer? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='active' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("active", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetActive_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Active (global::Java.Lang.Boolean? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerComponents;", "GetBuildHandler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents? Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='directions' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("directions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetDirections_Ljava_util_List_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Directions (global::System.Collections.Generic.IList<string>? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='imageBaseUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("imageBaseUrl", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetImageBaseUrl_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? ImageBaseUrl (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='text' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetText_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Text (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='type' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("type", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetType_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Type (string? p0);

			/// <summary>
			/// JNI handle of the Java Builder class. BuilderInvoker inherits this member, so its
			/// GetMethodID lookups resolve against the Builder class and not against
			/// BannerComponents.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the Builder table so that instance calls resolve against the nested Java
			/// class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The Java Builder class handle, paired with ThresholdType for the base object's class
			/// checks.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder. transfer tells whether this wrapper owns the
			/// reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents']/class[@name='BannerComponents.Builder']/constructor[@name='BannerComponents.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached, so one managed Builder
				// never gets two Java peers.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Creates the Java Builder for this instance's runtime type. SetHandle must then
				// take over the reference before FinishCreateInstance runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Cached delegate for the Builder abbreviation(String) callback, created lazily.
			/// </summary>
			static Delegate cb_abbreviation_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAbbreviation_Ljava_lang_String_Handler ()
			{
				if (cb_abbreviation_Ljava_lang_String_ == null)
					cb_abbreviation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Abbreviation_Ljava_lang_String_);
				return cb_abbreviation_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for Java calls to Builder.abbreviation(String). It reads the borrowed
			/// Java string into a managed string, calls the managed setter, and returns that
			/// setter's Builder as a local reference so Java can keep chaining calls.
			/// </summary>
			static IntPtr n_Abbreviation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.Abbreviation (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the abbreviationPriority(Integer) callback.
			/// </summary>
			static Delegate cb_abbreviationPriority_Ljava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetAbbreviationPriority_Ljava_lang_Integer_Handler ()
			{
				if (cb_abbreviationPriority_Ljava_lang_Integer_ == null)
					cb_abbreviationPriority_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AbbreviationPriority_Ljava_lang_Integer_);
				return cb_abbreviationPriority_Ljava_lang_Integer_;
			}

			/// <summary>
			/// Entry point for Java calls to abbreviationPriority(Integer). The Integer argument is
			/// wrapped without ownership, because the reference belongs to the Java caller.
			/// </summary>
			static IntPtr n_AbbreviationPriority_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.AbbreviationPriority (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the active(Boolean) callback.
			/// </summary>
			static Delegate cb_active_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetActive_Ljava_lang_Boolean_Handler ()
			{
				if (cb_active_Ljava_lang_Boolean_ == null)
					cb_active_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Active_Ljava_lang_Boolean_);
				return cb_active_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Entry point for Java calls to active(Boolean). It borrows the Boolean argument and
			/// returns the chained Builder as a local reference.
			/// </summary>
			static IntPtr n_Active_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Boolean p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.Active (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the build() callback.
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
			/// Entry point for Java calls to build(). The BannerComponents from the managed Build
			/// is returned as a local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the directions(List) callback.
			/// </summary>
			static Delegate cb_directions_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetDirections_Ljava_util_List_Handler ()
			{
				if (cb_directions_Ljava_util_List_ == null)
					cb_directions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Directions_Ljava_util_List_);
				return cb_directions_Ljava_util_List_;
			}

			/// <summary>
			/// Entry point for Java calls to directions(List). It wraps the borrowed Java list as
			/// an IList&lt;string&gt; and passes it to the managed setter.
			/// </summary>
			static IntPtr n_Directions_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<string>? p0 = JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.Directions (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the imageBaseUrl(String) callback.
			/// </summary>
			static Delegate cb_imageBaseUrl_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetImageBaseUrl_Ljava_lang_String_Handler ()
			{
				if (cb_imageBaseUrl_Ljava_lang_String_ == null)
					cb_imageBaseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ImageBaseUrl_Ljava_lang_String_);
				return cb_imageBaseUrl_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for Java calls to imageBaseUrl(String). It follows the same string and
			/// return handling as n_Abbreviation_Ljava_lang_String_.
			/// </summary>
			static IntPtr n_ImageBaseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.ImageBaseUrl (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the text(String) callback.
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
			/// Entry point for Java calls to text(String). The argument string is read without
			/// taking ownership.
			/// </summary>
			static IntPtr n_Text_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.Text (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the type(String) callback.
			/// </summary>
			static Delegate cb_type_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetType_Ljava_lang_String_Handler ()
			{
				if (cb_type_Ljava_lang_String_ == null)
					cb_type_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Type_Ljava_lang_String_);
				return cb_type_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for Java calls to type(String). It returns the chained Builder to Java
			/// as a local reference.
			/// </summary>
			static IntPtr n_Type_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder __ret = __this.Type (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

		}
		
		/// <summary>
		/// Concrete Builder used to call a Java Builder that has no managed subclass. Each override
		/// looks up its Java method ID once, calls it on this object's handle, and wraps the
		/// returned Builder.
		/// </summary>
		[Register ("com/mapbox/api/directions/v5/models/BannerComponents$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			/// <summary>
			/// Hides the inherited _members so that JniPeerMembers and ThresholdType report
			/// BuilderInvoker as the managed peer type for the same Java class.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerComponents$Builder", typeof (BuilderInvoker));

			/// <summary>
			/// Wraps an existing Java Builder handle. Ownership follows transfer, as in the base
			/// constructor.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Cached JNI instance-method ID for abbreviation(String). It is found through the
			/// Builder class_ref on the first call.
			/// </summary>
			static IntPtr id_abbreviation_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='abbreviation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("abbreviation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetAbbreviation_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Abbreviation (string? p0)
			{
				if (id_abbreviation_Ljava_lang_String_ == IntPtr.Zero)
					id_abbreviation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "abbreviation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				// Creates a Java string local reference for the argument. The finally block
				// deletes it after the call, even if the call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				try {
					// The returned Builder wrapper takes over Java's local reference to the
					// result.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_abbreviation_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached JNI ID for abbreviationPriority(Integer).
			/// </summary>
			static IntPtr id_abbreviationPriority_Ljava_lang_Integer_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='abbreviationPriority' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
			[Register ("abbreviationPriority", "(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetAbbreviationPriority_Ljava_lang_Integer_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? AbbreviationPriority (global::Java.Lang.Integer? p0)
			{
				if (id_abbreviationPriority_Ljava_lang_Integer_ == IntPtr.Zero)
					id_abbreviationPriority_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "abbreviationPriority", "(Ljava/lang/Integer;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				JValue* __args = stackalloc JValue [1];
				// A null Integer becomes a Java null. Otherwise the existing handle is lent to the
				// call, so no reference is created and the finally block has nothing to release.
				__args [0] = new JValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_abbreviationPriority_Ljava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached JNI ID for active(Boolean).
			/// </summary>
			static IntPtr id_active_Ljava_lang_Boolean_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='active' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("active", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetActive_Ljava_lang_Boolean_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Active (global::Java.Lang.Boolean? p0)
			{
				if (id_active_Ljava_lang_Boolean_ == IntPtr.Zero)
					id_active_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "active", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				JValue* __args = stackalloc JValue [1];
				// A null Boolean is passed as a Java null. A non-null value lends its existing
				// handle, and no cleanup is needed.
				__args [0] = new JValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_active_Ljava_lang_Boolean_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached JNI ID for build().
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerComponents;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents? Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/mapbox/api/directions/v5/models/BannerComponents;");
				try {
					// Calls build() on the Java Builder and wraps the resulting BannerComponents,
					// taking over its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_build), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached JNI ID for directions(List).
			/// </summary>
			static IntPtr id_directions_Ljava_util_List_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='directions' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("directions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetDirections_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Directions (global::System.Collections.Generic.IList<string>? p0)
			{
				if (id_directions_Ljava_util_List_ == IntPtr.Zero)
					id_directions_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "directions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				// Converts the managed list into a Java list local reference. That reference is
				// deleted in the finally block once the call returns or throws.
				IntPtr native_p0 = JavaList<string>.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_directions_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached JNI ID for imageBaseUrl(String).
			/// </summary>
			static IntPtr id_imageBaseUrl_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='imageBaseUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("imageBaseUrl", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetImageBaseUrl_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? ImageBaseUrl (string? p0)
			{
				if (id_imageBaseUrl_Ljava_lang_String_ == IntPtr.Zero)
					id_imageBaseUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "imageBaseUrl", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				// The argument string gets a temporary Java local reference, which is freed after
				// the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_imageBaseUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached JNI ID for text(String).
			/// </summary>
			static IntPtr id_text_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='text' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("text", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetText_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Text (string? p0)
			{
				if (id_text_Ljava_lang_String_ == IntPtr.Zero)
					id_text_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "text", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				// Same temporary string handling as Abbreviation: the Java string is created here
				// and deleted in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_text_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached JNI ID for type(String).
			/// </summary>
			static IntPtr id_type_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerComponents.Builder']/method[@name='type' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("type", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetType_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder? Type (string? p0)
			{
				if (id_type_Ljava_lang_String_ == IntPtr.Zero)
					id_type_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "type", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;");
				// The Java string created for p0 lives only for this call and is deleted in the
				// finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_type_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
