/*
 * Exposes the Java LegStep class and its nested Builder to .NET through JNI, so managed code can
 * read a step's fields, parse one from JSON, get a Gson type adapter, or assemble one through a
 * chain of builder setters that ends in Build. Calls from .NET into Java go through the
 * BuilderInvoker overrides and the static methods. These turn arguments into JNI references,
 * invoke the Java method by its name and signature string, free any local references they made in
 * finally blocks, and wrap the returned reference. Calls from Java into a managed subclass run the
 * other way. Each Register attribute names a Get...Handler method, which creates a delegate on
 * first use and caches it in a static cb_ field. That delegate's n_ method turns the JNI handles
 * back into managed values and calls the abstract member. Each class resolves its Java methods
 * through its own static _members table, keyed by its Java class name.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	/// <summary>
	/// DoNotGenerateAcw tells the Android build not to emit a Java wrapper class for this type,
	/// because the named Java class already exists; the first string is the JNI class name that
	/// this managed type is bound to.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegStep", DoNotGenerateAcw=true)]
	public abstract class LegStep : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject {
		/// <summary>
		/// Abstract managed face of the Java builder. A managed subclass overrides the setters so
		/// Java can call them through the n_ methods; a Java builder with no managed subclass is
		/// wrapped as BuilderInvoker instead. Each setter returns a Builder, so calls can be
		/// chained before Build.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegStep$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {


			/// <summary>
			/// One cached delegate per overridable Java method, filled the first time its
			/// Get...Handler runs and reused after that; the suffix follows the JNI parameter
			/// types, such as D for double and Ljava_lang_String_ for a string, which keeps the
			/// field names unique.
			/// </summary>
			static Delegate cb_bannerInstructions_Ljava_util_List_;
			static Delegate cb_build;
			static Delegate cb_destinations_Ljava_lang_String_;
			static Delegate cb_distance_D;
			static Delegate cb_drivingSide_Ljava_lang_String_;
			static Delegate cb_duration_D;
			static Delegate cb_exits_Ljava_lang_String_;
			static Delegate cb_geometry_Ljava_lang_String_;
			static Delegate cb_mode_Ljava_lang_String_;
			static Delegate cb_name_Ljava_lang_String_;
			static Delegate cb_pronunciation_Ljava_lang_String_;
			static Delegate cb_ref_Ljava_lang_String_;
			static Delegate cb_rotaryName_Ljava_lang_String_;
			static Delegate cb_rotaryPronunciation_Ljava_lang_String_;
			static Delegate cb_voiceInstructions_Ljava_util_List_;
			static Delegate cb_weight_D;

			
			/// <summary>
			/// The second argument is the JNI signature: it takes one java.util.List and returns a
			/// Builder. The third names the handler that Java uses to reach an override of this
			/// method in a managed subclass.
			/// </summary>
			[Register ("bannerInstructions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetBannerInstructions_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder BannerInstructions (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> p0);

			
			/// <summary>
			/// Signature ()L...LegStep; takes no arguments and returns the finished LegStep, the
			/// only member of Builder that does not return the builder itself.
			/// </summary>
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/LegStep;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep Build ();

			
			/// <summary>
			/// Takes a java.lang.String; on the Java side the string arrives as a handle and is
			/// turned into p0 by the matching n_ method.
			/// </summary>
			[Register ("destinations", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDestinations_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Destinations (string p0);

			
			/// <summary>
			/// In the signature "(D)L...;" the D marks a Java double, which crosses JNI as a plain
			/// value with no reference to create or free, unlike the string and list setters.
			/// </summary>
			[Register ("distance", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDistance_DHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Distance (double p0);

			
			[Register ("drivingSide", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDrivingSide_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder DrivingSide (string p0);

			
			[Register ("duration", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDuration_DHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Duration (double p0);

			
			[Register ("exits", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetExits_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Exits (string p0);

			
			[Register ("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Geometry (string p0);

			
			[Register ("mode", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetMode_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Mode (string p0);

			
			[Register ("name", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetName_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Name (string p0);

			
			[Register ("pronunciation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetPronunciation_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Pronunciation (string p0);

			
			[Register ("ref", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRef_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Ref (string p0);

			
			[Register ("rotaryName", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRotaryName_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder RotaryName (string p0);

			
			[Register ("rotaryPronunciation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRotaryPronunciation_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder RotaryPronunciation (string p0);

			
			/// <summary>
			/// Like BannerInstructions, the list parameter crosses JNI as a java.util.List
			/// reference and is converted by JavaList in both directions.
			/// </summary>
			[Register ("voiceInstructions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetVoiceInstructions_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder VoiceInstructions (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions> p0);

			
			/// <summary>
			/// The last of the three double setters, with Distance and Duration; all three pass the
			/// value straight through in the invoker with no try/finally.
			/// </summary>
			[Register ("weight", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetWeight_DHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Weight (double p0);

			/// <summary>
			/// Member table for the Java class LegStep$Builder, used to look up the constructor and
			/// methods by "name.signature" strings; the `$` marks a nested Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/LegStep$Builder", typeof (Builder));

			/// <summary>
			/// JNI class handle of LegStep$Builder, read from the peer type that _members resolved.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the base Java.Lang.Object this class's member table, so lookups made for a
			/// Builder peer use the LegStep$Builder class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class handle that the base class uses for this peer, the same handle class_ref
			/// returns.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type that _members was created for, here Builder; BuilderInvoker overrides
			/// this to report its own type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java object rather than creating one; transfer says whether the
			/// wrapper takes over the caller's reference or only borrows it.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/constructor[@name='LegStep.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means this peer is bound to a Java object;
				// returning here keeps the constructor from creating and binding a second one.
				if (Handle != IntPtr.Zero)
					return;

				// Passes the runtime type rather than Builder, so that when a managed subclass
				// runs this constructor the Java object is created for that subclass's Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// TransferLocalRef makes the peer take ownership of the local reference from
				// StartCreateInstance, so it is not freed separately here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object now bound to this peer; this
				// comes after SetHandle because that call needs the handle in place.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='bannerInstructions' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.BannerInstructions&gt;']]"
			private static Delegate GetBannerInstructions_Ljava_util_List_Handler ()
			{
				// The delegate is built only the first time Java asks for it; later calls return
				// the cached one. Its Func type mirrors the native callback: JNI environment, the
				// Java this, the list argument, and a returned handle.
				if (cb_bannerInstructions_Ljava_util_List_ == null)
					cb_bannerInstructions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BannerInstructions_Ljava_util_List_);
				return cb_bannerInstructions_Ljava_util_List_;
			}

			/// <summary>
			/// Entry point Java reaches when bannerInstructions is called on a Java object whose
			/// peer is a managed Builder subclass.
			/// </summary>
			static IntPtr n_BannerInstructions_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				// DoNotTransfer because the this-reference belongs to the JNI caller; GetObject
				// only looks up or wraps the managed peer and leaves that reference alone.
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the Java list handle into a managed IList of BannerInstructions, again
				// borrowing the caller's reference rather than taking it.
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch reaches the subclass override; its result is held as
				// IJavaObject because it only needs a handle to go back to Java.
				__ret = __this.BannerInstructions (p0);
				// Makes a new local reference for the returned builder, which Java receives as the
				// method's result.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='build' and count(parameter)=0]"
			private static Delegate GetBuildHandler ()
			{
				// Build takes no Java arguments, so its delegate has only the environment and this
				// parameters before the returned handle.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Called from Java for build(); the subclass's Build result is handed back to Java as
			/// a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Build ();
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='destinations' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetDestinations_Ljava_lang_String_Handler ()
			{
				// Same caching pattern as the other handlers: create the delegate once, keep it in
				// the static field, return it on every later request.
				if (cb_destinations_Ljava_lang_String_ == null)
					cb_destinations_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Destinations_Ljava_lang_String_);
				return cb_destinations_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for destinations(String); the string arrives as a raw handle in
			/// native_p0.
			/// </summary>
			static IntPtr n_Destinations_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the Java string into a managed string; DoNotTransfer leaves the caller's
				// reference for the JNI caller to manage.
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override receives an ordinary .NET string, so it never has to deal with JNI
				// handles itself.
				__ret = __this.Destinations (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='double']]"
			private static Delegate GetDistance_DHandler ()
			{
				// For double parameters the delegate type carries a double in the third position
				// instead of an IntPtr, matching the D in the signature.
				if (cb_distance_D == null)
					cb_distance_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Distance_D);
				return cb_distance_D;
			}

			/// <summary>
			/// The double arrives by value, so unlike the string and list handlers there is no
			/// conversion step before the managed call.
			/// </summary>
			static IntPtr n_Distance_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// For example, Java calling distance(12.5) lands here with p0 = 12.5, which is
				// passed straight into the override.
				__ret = __this.Distance (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='drivingSide' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetDrivingSide_Ljava_lang_String_Handler ()
			{
				// Handler for drivingSide(String), built from the same string-parameter delegate
				// shape as destinations.
				if (cb_drivingSide_Ljava_lang_String_ == null)
					cb_drivingSide_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DrivingSide_Ljava_lang_String_);
				return cb_drivingSide_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java this to its managed peer, reads the string argument, calls
			/// DrivingSide, and returns the builder as a local reference.
			/// </summary>
			static IntPtr n_DrivingSide_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.DrivingSide (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='double']]"
			private static Delegate GetDuration_DHandler ()
			{
				// Cached delegate for duration(double); the delegate type matches those of
				// distance and weight.
				if (cb_duration_D == null)
					cb_duration_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Duration_D);
				return cb_duration_D;
			}

			/// <summary>
			/// Passes the Java double through unchanged to the managed Duration override.
			/// </summary>
			static IntPtr n_Duration_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Duration (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='exits' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetExits_Ljava_lang_String_Handler ()
			{
				// Handler lookup for exits(String), called when Java binds a managed override of
				// Exits.
				if (cb_exits_Ljava_lang_String_ == null)
					cb_exits_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Exits_Ljava_lang_String_);
				return cb_exits_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the borrowed string handle with GetString before invoking the managed Exits
			/// override.
			/// </summary>
			static IntPtr n_Exits_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Exits (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='geometry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetGeometry_Ljava_lang_String_Handler ()
			{
				// Cached delegate for geometry(String).
				if (cb_geometry_Ljava_lang_String_ == null)
					cb_geometry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Geometry_Ljava_lang_String_);
				return cb_geometry_Ljava_lang_String_;
			}

			/// <summary>
			/// Same string-in, builder-out marshalling as the other string setters, here for
			/// Geometry.
			/// </summary>
			static IntPtr n_Geometry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Geometry (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='mode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetMode_Ljava_lang_String_Handler ()
			{
				// Cached delegate for mode(String).
				if (cb_mode_Ljava_lang_String_ == null)
					cb_mode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Mode_Ljava_lang_String_);
				return cb_mode_Ljava_lang_String_;
			}

			/// <summary>
			/// Marshals mode(String) from Java into the managed Mode override and returns its
			/// builder as a fresh local reference.
			/// </summary>
			static IntPtr n_Mode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Mode (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='name' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetName_Ljava_lang_String_Handler ()
			{
				// Cached delegate for name(String).
				if (cb_name_Ljava_lang_String_ == null)
					cb_name_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Name_Ljava_lang_String_);
				return cb_name_Ljava_lang_String_;
			}

			/// <summary>
			/// For example, Java calling name("Main St") on a managed subclass comes through here:
			/// GetString yields "Main St", Name is invoked, and the returned Builder goes back as a
			/// local reference.
			/// </summary>
			static IntPtr n_Name_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Name (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='pronunciation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetPronunciation_Ljava_lang_String_Handler ()
			{
				// Cached delegate for pronunciation(String).
				if (cb_pronunciation_Ljava_lang_String_ == null)
					cb_pronunciation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Pronunciation_Ljava_lang_String_);
				return cb_pronunciation_Ljava_lang_String_;
			}

			/// <summary>
			/// Marshals the pronunciation string from Java into the managed override.
			/// </summary>
			static IntPtr n_Pronunciation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Pronunciation (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='ref' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetRef_Ljava_lang_String_Handler ()
			{
				// Cached delegate for ref(String); the managed method is named Ref.
				if (cb_ref_Ljava_lang_String_ == null)
					cb_ref_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Ref_Ljava_lang_String_);
				return cb_ref_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string and calls the managed Ref override, returning its builder
			/// handle.
			/// </summary>
			static IntPtr n_Ref_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Ref (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='rotaryName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetRotaryName_Ljava_lang_String_Handler ()
			{
				// Cached delegate for rotaryName(String).
				if (cb_rotaryName_Ljava_lang_String_ == null)
					cb_rotaryName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RotaryName_Ljava_lang_String_);
				return cb_rotaryName_Ljava_lang_String_;
			}

			/// <summary>
			/// String-parameter marshalling for RotaryName, the same as for Name.
			/// </summary>
			static IntPtr n_RotaryName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.RotaryName (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='rotaryPronunciation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			private static Delegate GetRotaryPronunciation_Ljava_lang_String_Handler ()
			{
				// Cached delegate for rotaryPronunciation(String).
				if (cb_rotaryPronunciation_Ljava_lang_String_ == null)
					cb_rotaryPronunciation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RotaryPronunciation_Ljava_lang_String_);
				return cb_rotaryPronunciation_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the argument and forwards to the RotaryPronunciation override.
			/// </summary>
			static IntPtr n_RotaryPronunciation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.RotaryPronunciation (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='voiceInstructions' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.VoiceInstructions&gt;']]"
			private static Delegate GetVoiceInstructions_Ljava_util_List_Handler ()
			{
				// Cached delegate for voiceInstructions(List), with the same delegate shape as the
				// other list setter.
				if (cb_voiceInstructions_Ljava_util_List_ == null)
					cb_voiceInstructions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_VoiceInstructions_Ljava_util_List_);
				return cb_voiceInstructions_Ljava_util_List_;
			}

			/// <summary>
			/// The second list-taking entry point; the list is converted through JavaList of
			/// VoiceInstructions before the managed call.
			/// </summary>
			static IntPtr n_VoiceInstructions_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrows the Java list handle with DoNotTransfer, exactly as n_BannerInstructions
				// does for its element type.
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__ret = __this.VoiceInstructions (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='weight' and count(parameter)=1 and parameter[1][@type='double']]"
			private static Delegate GetWeight_DHandler ()
			{
				// Cached delegate for weight(double).
				if (cb_weight_D == null)
					cb_weight_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Weight_D);
				return cb_weight_D;
			}

			/// <summary>
			/// Passes the double weight from Java straight to the managed Weight override.
			/// </summary>
			static IntPtr n_Weight_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Android.Runtime.IJavaObject __ret;
				global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__ret = __this.Weight (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}

		}

		/// <summary>
		/// Registered to the same Java class as Builder. This concrete subclass is what wraps a
		/// Java builder that has no managed subclass, such as the one InvokeBuilder or ToBuilder
		/// returns. Every override here calls the Java method instead of holding any state of its
		/// own.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegStep$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {
			/// <summary>
			/// Binds to an existing Java builder handle, with ownership as given by transfer; it
			/// never creates a Java object itself.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			/// <summary>
			/// The `new` hides Builder._members, so the invoker's instance calls resolve methods
			/// through a table created for BuilderInvoker against the same Java class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/LegStep$Builder", typeof (BuilderInvoker));

			/// <summary>
			/// Returns the invoker's own table, so the base class performs member lookups through
			/// it.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports BuilderInvoker as the managed type; ThresholdClass is not overridden, so the
			/// class handle still comes from Builder.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='bannerInstructions' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.BannerInstructions&gt;']]"
			[Register ("bannerInstructions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetBannerInstructions_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder BannerInstructions (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> p0)
			{
				// Makes a Java list from the managed list as a local reference; the finally block
				// frees it whether the call returns or throws.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions>.ToLocalJniHandle (p0);
				try {
					// One JNI argument slot on the stack for the single parameter; stackalloc
					// memory is freed when the method returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// InvokeAbstractObjectMethod calls the Java method found by "name.signature"
					// on this object. TransferLocalRef lets GetObject take over the returned local
					// reference while wrapping it as a Builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("bannerInstructions.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
						// Deletes the argument's local reference so repeated setter calls do not
						// pile up references in the JNI local table.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/LegStep;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep Build ()
			{
				// No arguments are needed, so null is passed for the argument array; the Java
				// result is wrapped as a LegStep and its local reference is taken over.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/mapbox/api/directions/v5/models/LegStep;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='destinations' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("destinations", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDestinations_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Destinations (string p0)
			{
				// Creates a Java string from p0 as a local reference, which the finally block
				// below releases.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter returns a builder; wrapping it lets calls chain, as in
					// builder.Destinations(a).Distance(b).
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("destinations.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Frees the Java string made above; it is no longer needed once the Java call
					// has returned.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("distance", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDistance_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Distance (double p0)
			{
				// A double needs no Java object, so the argument is set directly and there is no
				// try/finally to release anything.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// For example, Distance(12.5) fills the slot with the value 12.5, calls
				// "distance.(D)..." on the Java builder, and wraps the builder that call returns.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("distance.(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='drivingSide' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("drivingSide", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDrivingSide_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder DrivingSide (string p0)
			{
				// Java string for the driving side, released in the finally block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls drivingSide on the Java builder and wraps the returned builder, taking
					// over its local reference.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("drivingSide.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Releases the string argument's local reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("duration", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetDuration_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Duration (double p0)
			{
				// The double duration goes straight into the argument slot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls duration(double) on the Java builder and wraps the builder it returns.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("duration.(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='exits' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("exits", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetExits_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Exits (string p0)
			{
				// Java string for exits, released in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes exits(String) on the Java builder by its name and signature.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("exits.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='geometry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Geometry (string p0)
			{
				// Java string for geometry, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes geometry(String) on the Java builder and wraps the returned builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("geometry.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='mode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("mode", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetMode_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Mode (string p0)
			{
				// Java string for mode, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes mode(String) on the Java builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("mode.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='name' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("name", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetName_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Name (string p0)
			{
				// Java string for name, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes name(String) on the Java builder and wraps the builder it returns.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("name.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='pronunciation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("pronunciation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetPronunciation_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Pronunciation (string p0)
			{
				// Java string for pronunciation, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes pronunciation(String) on the Java builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("pronunciation.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='ref' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("ref", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRef_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Ref (string p0)
			{
				// Java string for ref, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes ref(String) on the Java builder; the Java method name differs from
					// the managed name Ref only in case.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("ref.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='rotaryName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("rotaryName", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRotaryName_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder RotaryName (string p0)
			{
				// Java string for rotaryName, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes rotaryName(String) on the Java builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("rotaryName.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='rotaryPronunciation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("rotaryPronunciation", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetRotaryPronunciation_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder RotaryPronunciation (string p0)
			{
				// Java string for rotaryPronunciation, freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes rotaryPronunciation(String) on the Java builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("rotaryPronunciation.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='voiceInstructions' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.VoiceInstructions&gt;']]"
			[Register ("voiceInstructions", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetVoiceInstructions_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder VoiceInstructions (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions> p0)
			{
				// Java list built from the managed VoiceInstructions list, released in the finally
				// block, matching BannerInstructions.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes voiceInstructions(List) on the Java builder and wraps the returned
					// builder.
					global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("voiceInstructions.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
						// Frees the list's local reference after the Java call.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep.Builder']/method[@name='weight' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("weight", "(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetWeight_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder Weight (double p0)
			{
				// The double weight goes straight into the argument slot with no cleanup needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls weight(double) on the Java builder and wraps the builder it returns.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("weight.(D)Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegates for LegStep's overridable getters and toBuilder; each is filled once by
		/// its Get...Handler.
		/// </summary>
		static Delegate cb_bannerInstructions;
		static Delegate cb_destinations;
		static Delegate cb_distance;
		static Delegate cb_drivingSide;
		static Delegate cb_duration;
		static Delegate cb_exits;
		static Delegate cb_geometry;
		static Delegate cb_mode;
		static Delegate cb_name;
		static Delegate cb_pronunciation;
		static Delegate cb_ref;
		static Delegate cb_rotaryName;
		static Delegate cb_rotaryPronunciation;
		static Delegate cb_toBuilder;
		static Delegate cb_voiceInstructions;
		static Delegate cb_weight;

		/// <summary>
		/// Hands the base class LegStep's own member table; the nested Builder keeps a separate one
		/// for LegStep$Builder.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle for LegStep, taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports LegStep as the managed type tied to _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java LegStep, with ownership given by transfer; used when a Java
		/// reference is turned into a managed object.
		/// </summary>
		protected LegStep (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// JNI class handle of LegStep, the same value ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for the Java LegStep class; the static and instance calls below look up
		/// their methods through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/LegStep", typeof (LegStep));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep']/method[@name='bannerInstructions' and count(parameter)=0]"
		[Register ("bannerInstructions", "()Ljava/util/List;", "GetBannerInstructionsHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> BannerInstructions ();

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep']/constructor[@name='LegStep' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LegStep () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in Builder's constructor, an existing handle means the peer is already bound, so
			// no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Uses the runtime type, so a managed subclass of LegStep is created as its own Java
			// class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The peer takes ownership of the new object's local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor once the handle is set.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Handler for the bannerInstructions() getter; the delegate has no argument slot beyond
		/// the environment and this, and returns a handle.
		/// </summary>
		private static Delegate GetBannerInstructionsHandler ()
		{
			if (cb_bannerInstructions == null)
				cb_bannerInstructions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BannerInstructions);
			return cb_bannerInstructions;
		}

		/// <summary>
		/// Java-to-managed path for the getter: finds the managed peer, calls BannerInstructions,
		/// and returns the result as a Java list.
		/// </summary>
		static IntPtr n_BannerInstructions (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this with DoNotTransfer; the reference stays with the JNI caller.
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a Java list local reference, which becomes the
			// getter's return value in Java.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions>.ToLocalJniHandle (__this.BannerInstructions ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder InvokeBuilder ()
		{
			// Calls the static Java builder() with no arguments and wraps the result. The nested
			// type already takes the name Builder, and C# does not let a member share that name,
			// so the method is exposed as InvokeBuilder.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The getter's signature ()Ljava/lang/String; takes nothing and returns a Java string.
		/// </summary>
		[Register ("destinations", "()Ljava/lang/String;", "GetDestinationsHandler")]
		public abstract string Destinations ();

		/// <summary>
		/// Cached delegate for the destinations() getter.
		/// </summary>
		private static Delegate GetDestinationsHandler ()
		{
			if (cb_destinations == null)
				cb_destinations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Destinations);
			return cb_destinations;
		}

		/// <summary>
		/// Called from Java to read destinations from a managed LegStep subclass.
		/// </summary>
		static IntPtr n_Destinations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed string into a new Java string local reference, which Java receives
			// as the return value.
			return JNIEnv.NewString (__this.Destinations ());
		}

		/// <summary>
		/// The signature ()D returns a Java double, so no reference is involved in either
		/// direction.
		/// </summary>
		[Register ("distance", "()D", "GetDistanceHandler")]
		public abstract double Distance ();

		/// <summary>
		/// The delegate returns a double instead of an IntPtr, matching the D return type.
		/// </summary>
		private static Delegate GetDistanceHandler ()
		{
			if (cb_distance == null)
				cb_distance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Distance);
			return cb_distance;
		}

		/// <summary>
		/// Returns the subclass's distance as a raw double with no conversion.
		/// </summary>
		static double n_Distance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Distance ();
		}

		/// <summary>
		/// Getter returning a Java string, bound like destinations().
		/// </summary>
		[Register ("drivingSide", "()Ljava/lang/String;", "GetDrivingSideHandler")]
		public abstract string DrivingSide ();

		/// <summary>
		/// Cached delegate for the drivingSide() getter.
		/// </summary>
		private static Delegate GetDrivingSideHandler ()
		{
			if (cb_drivingSide == null)
				cb_drivingSide = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DrivingSide);
			return cb_drivingSide;
		}

		/// <summary>
		/// Reads DrivingSide from the managed peer and returns it as a new Java string.
		/// </summary>
		static IntPtr n_DrivingSide (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DrivingSide ());
		}

		/// <summary>
		/// Getter returning a raw double, like distance().
		/// </summary>
		[Register ("duration", "()D", "GetDurationHandler")]
		public abstract double Duration ();

		/// <summary>
		/// Cached delegate for the duration() getter.
		/// </summary>
		private static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Duration);
			return cb_duration;
		}

		/// <summary>
		/// Returns the managed Duration value directly to Java.
		/// </summary>
		static double n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration ();
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("exits", "()Ljava/lang/String;", "GetExitsHandler")]
		public abstract string Exits ();

		/// <summary>
		/// Cached delegate for the exits() getter.
		/// </summary>
		private static Delegate GetExitsHandler ()
		{
			if (cb_exits == null)
				cb_exits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Exits);
			return cb_exits;
		}

		/// <summary>
		/// Converts the managed Exits string into a Java string for the caller.
		/// </summary>
		static IntPtr n_Exits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Exits ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegStep FromJson (string p0)
		{
			// Java copy of the JSON text, held as a local reference until the finally block frees
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the static Java fromJson(String) and keeps the returned reference for
				// wrapping.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegStep;", __args);
				// Wraps the parsed Java LegStep and takes over its local reference. How malformed
				// JSON is handled depends on the Java method.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the JSON string reference on both the normal and the exceptional path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
		public abstract string Geometry ();

		/// <summary>
		/// Cached delegate for the geometry() getter.
		/// </summary>
		private static Delegate GetGeometryHandler ()
		{
			if (cb_geometry == null)
				cb_geometry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Geometry);
			return cb_geometry;
		}

		/// <summary>
		/// Converts the managed Geometry string into a Java string.
		/// </summary>
		static IntPtr n_Geometry (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Geometry ());
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("mode", "()Ljava/lang/String;", "GetModeHandler")]
		public abstract string Mode ();

		/// <summary>
		/// Cached delegate for the mode() getter.
		/// </summary>
		private static Delegate GetModeHandler ()
		{
			if (cb_mode == null)
				cb_mode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Mode);
			return cb_mode;
		}

		/// <summary>
		/// Returns the managed Mode string as a new Java string.
		/// </summary>
		static IntPtr n_Mode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Mode ());
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler")]
		public abstract string Name ();

		/// <summary>
		/// Cached delegate for the name() getter.
		/// </summary>
		private static Delegate GetNameHandler ()
		{
			if (cb_name == null)
				cb_name = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Name);
			return cb_name;
		}

		/// <summary>
		/// Returns the managed Name string as a new Java string.
		/// </summary>
		static IntPtr n_Name (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name ());
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("pronunciation", "()Ljava/lang/String;", "GetPronunciationHandler")]
		public abstract string Pronunciation ();

		/// <summary>
		/// Cached delegate for the pronunciation() getter.
		/// </summary>
		private static Delegate GetPronunciationHandler ()
		{
			if (cb_pronunciation == null)
				cb_pronunciation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Pronunciation);
			return cb_pronunciation;
		}

		/// <summary>
		/// Returns the managed Pronunciation string as a new Java string.
		/// </summary>
		static IntPtr n_Pronunciation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Pronunciation ());
		}

		/// <summary>
		/// Getter returning a Java string, exposed in C# as Ref.
		/// </summary>
		[Register ("ref", "()Ljava/lang/String;", "GetRefHandler")]
		public abstract string Ref ();

		/// <summary>
		/// Cached delegate for the ref() getter.
		/// </summary>
		private static Delegate GetRefHandler ()
		{
			if (cb_ref == null)
				cb_ref = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Ref);
			return cb_ref;
		}

		/// <summary>
		/// Returns the managed Ref string as a new Java string.
		/// </summary>
		static IntPtr n_Ref (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Ref ());
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("rotaryName", "()Ljava/lang/String;", "GetRotaryNameHandler")]
		public abstract string RotaryName ();

		/// <summary>
		/// Cached delegate for the rotaryName() getter.
		/// </summary>
		private static Delegate GetRotaryNameHandler ()
		{
			if (cb_rotaryName == null)
				cb_rotaryName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RotaryName);
			return cb_rotaryName;
		}

		/// <summary>
		/// Returns the managed RotaryName string as a new Java string.
		/// </summary>
		static IntPtr n_RotaryName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RotaryName ());
		}

		/// <summary>
		/// Getter returning a Java string.
		/// </summary>
		[Register ("rotaryPronunciation", "()Ljava/lang/String;", "GetRotaryPronunciationHandler")]
		public abstract string RotaryPronunciation ();

		/// <summary>
		/// Cached delegate for the rotaryPronunciation() getter.
		/// </summary>
		private static Delegate GetRotaryPronunciationHandler ()
		{
			if (cb_rotaryPronunciation == null)
				cb_rotaryPronunciation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RotaryPronunciation);
			return cb_rotaryPronunciation;
		}

		/// <summary>
		/// Returns the managed RotaryPronunciation string as a new Java string.
		/// </summary>
		static IntPtr n_RotaryPronunciation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RotaryPronunciation ());
		}

		/// <summary>
		/// Goes the other way from Build: it returns a Builder for an existing step, which can then
		/// be changed through the setters and built again.
		/// </summary>
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegStep.Builder ToBuilder ();

		/// <summary>
		/// Cached delegate for toBuilder().
		/// </summary>
		private static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Java-to-managed path for toBuilder on a managed subclass.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the managed Builder back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegStep']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// One argument slot for the Gson instance.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Gson is passed as IntPtr.Zero, which Java sees as null. Otherwise the
			// object's own handle is used without making a new reference, so nothing needs freeing
			// and there is no try/finally.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Calls the static Java typeAdapter(Gson) through LegStep's member table.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", __args);
			// Wraps the returned Java TypeAdapter as the managed GoogleGson type and takes over
			// its local reference.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// List getter, marshalled the same way as bannerInstructions().
		/// </summary>
		[Register ("voiceInstructions", "()Ljava/util/List;", "GetVoiceInstructionsHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions> VoiceInstructions ();

		/// <summary>
		/// Cached delegate for the voiceInstructions() getter.
		/// </summary>
		private static Delegate GetVoiceInstructionsHandler ()
		{
			if (cb_voiceInstructions == null)
				cb_voiceInstructions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VoiceInstructions);
			return cb_voiceInstructions;
		}

		/// <summary>
		/// Java-to-managed path for the voiceInstructions() getter on a managed subclass.
		/// </summary>
		static IntPtr n_VoiceInstructions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a Java list local reference for the return value.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions>.ToLocalJniHandle (__this.VoiceInstructions ());
		}

		/// <summary>
		/// Getter returning a raw double.
		/// </summary>
		[Register ("weight", "()D", "GetWeightHandler")]
		public abstract double Weight ();

		/// <summary>
		/// Cached delegate for the weight() getter, with the same double-returning shape as
		/// distance and duration.
		/// </summary>
		private static Delegate GetWeightHandler ()
		{
			if (cb_weight == null)
				cb_weight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Weight);
			return cb_weight;
		}

		/// <summary>
		/// Returns the managed Weight value to Java without conversion.
		/// </summary>
		static double n_Weight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.LegStep __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegStep> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Weight ();
		}

	}
}
