/*
 * Lets .NET code use Java route-option and voice-instruction model objects through JNI.
 * RouteOptionsInvoker implements every accessor it overrides by calling the same-named Java method
 * and converting the result to a managed value. VoiceInstructions and its nested Builder work in
 * both directions. Their static and invoker methods call into Java. Their handler and n_ methods
 * let Java call managed overrides of the abstract members. Each type keeps its Java class lookup
 * and cached method IDs in a static _members field, which every call goes through.
 */
using System;
using Android.Runtime;
using Java.Interop;
using JNI = Android.Runtime.JNIEnv;

namespace Com.Mapbox.Api.Directions.V5.Models 
{
    /// <summary>
    /// Concrete wrapper for Java objects typed as RouteOptions. Each overridden accessor dispatches
    /// virtually to the Java object behind Handle, so the result comes from whatever Java
    /// implementation that object really is.
    /// </summary>
    [global::Android.Runtime.Register("com/mapbox/api/directions/v5/models/RouteOptions", DoNotGenerateAcw=true)]
    internal class RouteOptionsInvoker : global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions {

		/// <summary>
		/// Binds this wrapper to the Java class name. Method IDs are looked up through it by the
		/// "name.(signature)" keys used below and reused on later calls.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/RouteOptions", typeof (RouteOptionsInvoker));

		/// <summary>
		/// Returns this invoker's member table, so instance calls resolve against the Java class
		/// named above.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the managed type this binding level stands for, letting the runtime tell this
		/// wrapper apart from managed subclasses.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. transfer decides whether the wrapper takes over that
		/// reference or only borrows it.
		/// </summary>
		public RouteOptionsInvoker(IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


		/// <summary>
		/// The Register attribute ties this override to the Java method name, its JNI signature and
		/// the handler that Java-side overriding would use.
		/// </summary>
		[Register ("accessToken", "()Ljava/lang/String;", "GetAccessTokenHandler")]
		public override unsafe string AccessToken ()
		{
			// Calls the Java method through a key made of the method name, a dot and its JNI
			// signature. The returned local reference is turned into a managed string and given up
			// by TransferLocalRef, so no JNI reference stays behind.
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("accessToken.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("alternatives", "()Ljava/lang/Boolean;", "GetAlternativesHandler")]
		public override unsafe global::Java.Lang.Boolean Alternatives ()
		{
			// Boolean results stay boxed java.lang.Boolean rather than bool, so a Java null can
			// come back as a null reference instead of a forced true or false.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("alternatives.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("annotations", "()Ljava/lang/String;", "GetAnnotationsHandler")]
		public override unsafe string Annotations ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("annotations.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("approaches", "()Ljava/lang/String;", "GetApproachesHandler")]
		public override unsafe string Approaches ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("approaches.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("bannerInstructions", "()Ljava/lang/Boolean;", "GetBannerInstructionsHandler")]
		public override unsafe global::Java.Lang.Boolean BannerInstructions ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("bannerInstructions.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("baseUrl", "()Ljava/lang/String;", "GetBaseUrlHandler")]
		public override unsafe string BaseUrl ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("baseUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("bearings", "()Ljava/lang/String;", "GetBearingsHandler")]
		public override unsafe string Bearings ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("bearings.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("continueStraight", "()Ljava/lang/Boolean;", "GetContinueStraightHandler")]
		public override unsafe global::Java.Lang.Boolean ContinueStraight ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("continueStraight.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("coordinates", "()Ljava/util/List;", "GetCoordinatesHandler")]
		public override unsafe global::System.Collections.IList Coordinates ()
		{
			// Wraps the returned java.util.List as a managed IList. The elements remain Java
			// objects reached through the list wrapper.
			return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod ("coordinates.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("exclude", "()Ljava/lang/String;", "GetExcludeHandler")]
		public override unsafe string Exclude ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("exclude.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("geometries", "()Ljava/lang/String;", "GetGeometriesHandler")]
		public override unsafe string Geometries ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("geometries.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("language", "()Ljava/lang/String;", "GetLanguageHandler")]
		public override unsafe string Language ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("language.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("overview", "()Ljava/lang/String;", "GetOverviewHandler")]
		public override unsafe string Overview ()
		{
			// Same string pattern as the other accessors; only the method key differs.
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("overview.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("profile", "()Ljava/lang/String;", "GetProfileHandler")]
		public override unsafe string Profile ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("profile.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("radiuses", "()Ljava/lang/String;", "GetRadiusesHandler")]
		public override unsafe string Radiuses ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("radiuses.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("requestUuid", "()Ljava/lang/String;", "GetRequestUuidHandler")]
		public override unsafe string RequestUuid ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("requestUuid.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("roundaboutExits", "()Ljava/lang/Boolean;", "GetRoundaboutExitsHandler")]
		public override unsafe global::Java.Lang.Boolean RoundaboutExits ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("roundaboutExits.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("steps", "()Ljava/lang/Boolean;", "GetStepsHandler")]
		public override unsafe global::Java.Lang.Boolean Steps ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("steps.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("user", "()Ljava/lang/String;", "GetUserHandler")]
		public override unsafe string User ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("user.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("voiceInstructions", "()Ljava/lang/Boolean;", "GetVoiceInstructionsHandler")]
		public override unsafe global::Java.Lang.Boolean VoiceInstructions ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod ("voiceInstructions.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("voiceUnits", "()Ljava/lang/String;", "GetVoiceUnitsHandler")]
		public override unsafe string VoiceUnits ()
		{
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("voiceUnits.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("waypointNames", "()Ljava/lang/String;", "GetWaypointNamesHandler")]
		public override unsafe string WaypointNames ()
		{
			// Last accessor; like the others it passes no arguments, so null is given for the
			// argument pointer.
			return JNI.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("waypointNames.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}

    /// <summary>
    /// Managed base for Java VoiceInstructions objects. Managed subclasses implement the four
    /// abstract members, and Java reaches those overrides through the handler and n_ method pairs.
    /// The static methods call straight into the Java class.
    /// </summary>
    [Register("com/mapbox/api/directions/v5/models/VoiceInstructions", DoNotGenerateAcw=true)]
	public abstract class VoiceInstructions : DirectionsJsonObject {
		/// <summary>
		/// Exposes the JNI class reference held by _members; new hides the base class member of the
		/// same name.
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
		/// Java class counterpart to ThresholdType, used by the runtime when choosing how to invoke
		/// Java methods for this level.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper, for example
		/// when GetObject materializes one from a handle.
		/// </summary>
		protected VoiceInstructions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object for a managed instance through the Java no-argument
		/// constructor.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe VoiceInstructions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already present, the Java side already exists and creating a second
			// one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passes GetType() so a managed subclass gets a Java instance of its own peer
				// class rather than the abstract base.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be set before FinishCreateInstance, because that call runs the
				// Java constructor on this object's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Static factory that asks the Java class for a new Builder, with no arguments.
		/// </summary>
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder InvokeBuilder ()
		{
			const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;";
			try {
				// Static call: it resolves against the Java class, not an instance, so there is no
				// receiver.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Parses a JSON string on the Java side and wraps the resulting Java object.
		/// </summary>
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions FromJson (string p0)
		{
			// Copies the managed string into a new Java string, a local reference owned by this
			// method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			// Freed in finally so the temporary Java string is released even if the Java call
			// throws. The returned object holds its own reference.
			JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Asks the Java class for a Gson TypeAdapter built from the given Gson instance.
		/// </summary>
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Gson is passed to Java as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate Java calls for announcement() on managed subclasses. It is built
		/// once on first request.
		/// </summary>
		static Delegate cb_announcement;
		[Register ("announcement", "()Ljava/lang/String;", "GetAnnouncementHandler")]
		public abstract string Announcement ();

		/// <summary>
		/// Looked up by the handler name in the Register attribute when Java-side overrides are
		/// wired to managed code.
		/// </summary>
		static Delegate GetAnnouncementHandler ()
		{
			if (cb_announcement == null)
				cb_announcement = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Announcement);
			return cb_announcement;
		}

		/// <summary>
		/// Entry point Java calls. It finds the managed object for native__this without taking over
		/// the caller's reference. It then runs the managed override and returns its string as a
		/// new Java string.
		/// </summary>
		static IntPtr n_Announcement (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<VoiceInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Announcement ());
		}

		static Delegate cb_distanceAlongGeometry;
		[Register ("distanceAlongGeometry", "()Ljava/lang/Double;", "GetDistanceAlongGeometryHandler")]
		public abstract global::Java.Lang.Double DistanceAlongGeometry ();

		static Delegate GetDistanceAlongGeometryHandler ()
		{
			if (cb_distanceAlongGeometry == null)
				cb_distanceAlongGeometry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DistanceAlongGeometry);
			return cb_distanceAlongGeometry;
		}

		static IntPtr n_DistanceAlongGeometry (IntPtr jnienv, IntPtr native__this)
		{
			// ToLocalJniHandle hands Java a local reference to the Double the override returned.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<VoiceInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DistanceAlongGeometry ());
		}

		static Delegate cb_ssmlAnnouncement;
		[Register ("ssmlAnnouncement", "()Ljava/lang/String;", "GetSsmlAnnouncementHandler")]
		public abstract string SsmlAnnouncement ();

		static Delegate GetSsmlAnnouncementHandler ()
		{
			if (cb_ssmlAnnouncement == null)
				cb_ssmlAnnouncement = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_SsmlAnnouncement);
			return cb_ssmlAnnouncement;
		}

		static IntPtr n_SsmlAnnouncement (IntPtr jnienv, IntPtr native__this)
		{
			// Same bridging as n_Announcement, for the SSML text.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<VoiceInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SsmlAnnouncement ());
		}

		static Delegate cb_toBuilder;
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder ToBuilder ();

		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed override's Builder to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<VoiceInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToBuilder ());
		}

		/// <summary>
		/// Member table for the abstract class, shared by its static calls, constructors and
		/// class_ref.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/VoiceInstructions", typeof (VoiceInstructions));

		/// <summary>
		/// Managed base for the Java Builder. Setters return a Builder so calls can chain, and
		/// Build produces the VoiceInstructions. As with the outer class, Java reaches managed
		/// overrides through the handler and n_ pairs.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/VoiceInstructions$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {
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
			/// Wraps an existing Java Builder reference; used when a returned handle is
			/// materialized as a managed object.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Same creation sequence as the VoiceInstructions constructor: skip if already bound,
			/// create the Java peer, set the handle, then run the Java constructor.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the one-argument announcement setter; its Func has an extra
			/// IntPtr for the argument.
			/// </summary>
			static Delegate cb_announcement_Ljava_lang_String_;
			[global::Android.Runtime.Register ("announcement", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetAnnouncement_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder Announcement (string p0);

			static Delegate GetAnnouncement_Ljava_lang_String_Handler ()
			{
				if (cb_announcement_Ljava_lang_String_ == null)
					cb_announcement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Announcement_Ljava_lang_String_);
				return cb_announcement_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this with borrowed references for both the builder and its argument.
			/// </summary>
			static IntPtr n_Announcement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer, because the caller still owns native__this.
				global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a managed one without releasing the caller's
				// reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Announcement (p0));
			}

			static Delegate cb_build;
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/VoiceInstructions;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions Build ();

			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs the managed Build override and returns the built object to Java as a local
			/// reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build ());
			}

			static Delegate cb_distanceAlongGeometry_Ljava_lang_Double_;
			[global::Android.Runtime.Register ("distanceAlongGeometry", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetDistanceAlongGeometry_Ljava_lang_Double_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder DistanceAlongGeometry (global::Java.Lang.Double p0);

			static Delegate GetDistanceAlongGeometry_Ljava_lang_Double_Handler ()
			{
				if (cb_distanceAlongGeometry_Ljava_lang_Double_ == null)
					cb_distanceAlongGeometry_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DistanceAlongGeometry_Ljava_lang_Double_);
				return cb_distanceAlongGeometry_Ljava_lang_Double_;
			}

			static IntPtr n_DistanceAlongGeometry_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the incoming Double without owning it. A zero handle gives the override a
				// null Double.
				global::Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.DistanceAlongGeometry (p0));
			}

			static Delegate cb_ssmlAnnouncement_Ljava_lang_String_;
			[global::Android.Runtime.Register ("ssmlAnnouncement", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetSsmlAnnouncement_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder SsmlAnnouncement (string p0);

			static Delegate GetSsmlAnnouncement_Ljava_lang_String_Handler ()
			{
				if (cb_ssmlAnnouncement_Ljava_lang_String_ == null)
					cb_ssmlAnnouncement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SsmlAnnouncement_Ljava_lang_String_);
				return cb_ssmlAnnouncement_Ljava_lang_String_;
			}

			static IntPtr n_SsmlAnnouncement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SsmlAnnouncement (p0));
			}

			/// <summary>
			/// Member table for the Builder's Java class, used by its constructor and class_ref.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/VoiceInstructions$Builder", typeof (Builder));
		}

		/// <summary>
		/// Concrete wrapper for Java Builder objects. Each override forwards to the Java builder,
		/// so chaining and Build run entirely on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/VoiceInstructions$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/VoiceInstructions$Builder", typeof (BuilderInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Takes a handle returned from Java, such as the result of InvokeBuilder or a setter.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			[Register ("announcement", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetAnnouncement_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder Announcement (string p0)
			{
				// Temporary Java copy of the argument, released in the finally block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("announcement.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on both success and exception, so no local reference to the argument
					// leaks.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/VoiceInstructions;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions Build ()
			{
				// Builds the VoiceInstructions in Java and wraps the returned reference, taking
				// ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions>(_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/mapbox/api/directions/v5/models/VoiceInstructions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("distanceAlongGeometry", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetDistanceAlongGeometry_Ljava_lang_Double_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder DistanceAlongGeometry (global::Java.Lang.Double p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Double is passed by its existing handle, so there is no temporary reference
				// to free here. A null argument becomes a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod ("distanceAlongGeometry.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("ssmlAnnouncement", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", "GetSsmlAnnouncement_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder SsmlAnnouncement (string p0)
			{
				// Same argument handling as Announcement: a temporary Java string passed as the
				// only argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("ssmlAnnouncement.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/VoiceInstructions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.VoiceInstructions.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary SSML string after the Java call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
