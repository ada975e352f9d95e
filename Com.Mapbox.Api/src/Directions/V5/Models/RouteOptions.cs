/*
 * Lets managed code and Java share a route-options object and its nested builder over JNI, with
 * calls going both ways. Managed callers reach Java through the static builder, fromJson and
 * typeAdapter calls, and through BuilderInvoker, which forwards each setter and build to the Java
 * object behind its handle. Java reaches managed subclasses through the n_ callbacks: each
 * Register attribute names a Get...Handler that caches a delegate, and that delegate turns JNI
 * references into managed values, calls the abstract member and turns the result back into a
 * reference. Every lookup goes through the static _members of the type involved, so JNI names and
 * signatures must match the Java classes exactly.
 */
using Android.Runtime;
using Com.Mapbox.Api.Directions.V5;
using Com.Mapbox.Api.Directions.V5.Models;
using GoogleGson;
using Java.Interop;
using Java.Lang;
using System;
using Object = Java.Lang.Object;

namespace Com.Mapbox.Api.Directions.V5.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']"
	[Register ("com/mapbox/api/directions/v5/models/RouteOptions", DoNotGenerateAcw=true)]
	public abstract class RouteOptions : DirectionsJsonObject {

		/// <summary>
		/// Hides the base type's class_ref, so code in RouteOptions gets the handle of the Java
		/// RouteOptions class from _members instead of the Java class bound to
		/// DirectionsJsonObject.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle is a reference held by the peer-members object. Callers borrow it and
				// must not delete it, or later lookups through _members would use a freed class
				// reference.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Java.Lang.Object routes its member lookups through this property. Overriding it makes
		/// inherited calls resolve methods and fields against the RouteOptions Java class rather
		/// than the base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, this tells the binding runtime which Java class this wrapper type
		/// binds exactly. That is how the runtime tells an instance of the bound type apart from an
		/// instance of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports RouteOptions as the managed type registered in _members, whatever the runtime
		/// type of the instance is. For an instance of a derived type, the value therefore differs
		/// from GetType().
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds a Java object that already exists instead of creating one. The reference is
		/// adopted or copied as transfer says, and no Java constructor runs. Derived wrapper types
		/// chain to this constructor when the runtime wraps a reference that Java produced.
		/// </summary>
		protected RouteOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/constructor[@name='RouteOptions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RouteOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This is the JNI signature of the no-argument Java constructor. StartCreateInstance
			// and FinishCreateInstance both receive it, so the object that is allocated and the
			// constructor that runs refer to the same constructor.
			const string __id = "()V";

			// A non-zero handle means a derived managed type or an activation path has already
			// bound this instance to a Java object, so creating a second Java peer here would
			// orphan the first one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance receives the runtime type rather than RouteOptions so that a
			// managed subclass gets a Java object of its own registered subclass and not of the
			// abstract base.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The new local reference is handed over to this wrapper through TransferLocalRef, so
			// it must not be deleted here. SetHandle has to run before FinishCreateInstance
			// because the Java constructor is invoked on this handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// The Java constructor runs only after the handle is bound, so any callbacks it makes
			// into overridden members reach a fully registered managed peer.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Supplies the native implementation of the Java accessToken method. The Register
		/// attribute on AccessToken names this method, and the runtime calls it while registering a
		/// managed subclass, binding Java's accessToken to the delegate it returns.
		/// JNINativeWrapper.CreateDelegate wraps n_AccessToken so that a managed exception thrown
		/// during the callback goes through the runtime's exception handling instead of unwinding
		/// straight through native frames.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetAccessTokenHandler ()
		{
			// The delegate is created once and then cached, because the runtime asks for the
			// handler whenever it registers the native method. Two threads racing here at worst
			// build two equal delegates, and whichever is stored last is the one returned from
			// then on.
			if (cb_accessToken == null)
				cb_accessToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AccessToken);
			// Holding the delegate in a static field keeps it reachable for as long as native code
			// may call through it. If it were collected, a later Java call to accessToken would
			// jump into freed code.
			return cb_accessToken;
		}

		/// <summary>
		/// This is the native entry point for accessToken on a managed subclass. The two parameters
		/// follow the JNI calling convention: the JNIEnv pointer of the calling thread, then a
		/// reference to the Java object the method was called on. The IntPtr returned is the JNI
		/// reference Java receives as the method result.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_AccessToken (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI caller still owns native__this. The lookup
			// returns the existing managed peer, and the null-forgiving operator relies on Java
			// calling back only on a live bound object.
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a local reference that becomes the return value of the native
			// method, so Java takes ownership of it and it is never deleted here. A null managed
			// string becomes a null Java reference.
			return JNIEnv.NewString (__this.AccessToken ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate cache for accessToken. It is shared by every instance and every
		/// managed subclass, and stays null until GetAccessTokenHandler first runs.
		/// </summary>
		static Delegate? cb_accessToken;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='accessToken' and count(parameter)=0]"
		[Register ("accessToken", "()Ljava/lang/String;", "GetAccessTokenHandler")]
		public abstract unsafe string? AccessToken ();

		/// <summary>
		/// Uses the same handler pattern as accessToken, for alternatives. Func&lt;IntPtr, IntPtr,
		/// IntPtr&gt; matches a JNI method with no Java parameters: the environment and the
		/// receiver go in and one reference comes out, which fits the signature
		/// ()Ljava/lang/Boolean;.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetAlternativesHandler ()
		{
			// Once cb_alternatives holds a delegate, later registrations of alternatives reuse it
			// instead of building another.
			if (cb_alternatives == null)
				cb_alternatives = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Alternatives);
			return cb_alternatives;
		}

		/// <summary>
		/// Runs when Java calls alternatives on an instance whose class is a managed subclass, so
		/// the managed override of Alternatives supplies the value Java sees.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Alternatives (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java.Lang.Boolean is an object wrapper, so null stays distinct from false. A null
			// return reaches Java as a null reference and is not converted to false.
			return JNIEnv.ToLocalJniHandle (__this.Alternatives ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for alternatives. It is filled by GetAlternativesHandler and read
		/// back on each later request.
		/// </summary>
		static Delegate? cb_alternatives;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='alternatives' and count(parameter)=0]"
		[Register ("alternatives", "()Ljava/lang/Boolean;", "GetAlternativesHandler")]
		public abstract unsafe Java.Lang.Boolean? Alternatives ();

		/// <summary>
		/// This handler is for annotations. Every string getter in this class uses the same
		/// delegate shape, because a signature of the form ()Ljava/lang/String; takes no Java
		/// arguments besides the receiver.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetAnnotationsHandler ()
		{
			if (cb_annotations == null)
				cb_annotations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Annotations);
			return cb_annotations;
		}

		/// <summary>
		/// Bridges Java's annotations call to the managed Annotations override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Annotations (IntPtr jnienv, IntPtr native__this)
		{
			// The peer lookup does not transfer ownership, so native__this stays valid for the JNI
			// caller after this method returns.
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString copies the managed text into a new Java string. For example, "" becomes an
			// empty Java string, while null becomes a zero handle that Java sees as null, so the
			// two cases stay distinct on the Java side.
			return JNIEnv.NewString (__this.Annotations ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for annotations, filled on the first handler request.
		/// </summary>
		static Delegate? cb_annotations;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='annotations' and count(parameter)=0]"
		[Register ("annotations", "()Ljava/lang/String;", "GetAnnotationsHandler")]
		public abstract unsafe string? Annotations ();

		/// <summary>
		/// Creates the native delegate for approaches on first request. The cast turns the method
		/// group into a delegate, and its shape of two handles in and one handle out must match
		/// both n_Approaches and the JNI signature.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetApproachesHandler ()
		{
			if (cb_approaches == null)
				cb_approaches = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Approaches);
			return cb_approaches;
		}

		/// <summary>
		/// Bridges Java's approaches call to the managed override of Approaches.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Approaches (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The new Java string is returned and not deleted. Deleting it before returning would
			// hand Java a reference that no longer exists.
			return JNIEnv.NewString (__this.Approaches ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for approaches.
		/// </summary>
		static Delegate? cb_approaches;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='approaches' and count(parameter)=0]"
		[Register ("approaches", "()Ljava/lang/String;", "GetApproachesHandler")]
		public abstract unsafe string? Approaches ();

		/// <summary>
		/// This handler is for bannerInstructions, whose result is a boxed java.lang.Boolean rather
		/// than a string.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetBannerInstructionsHandler ()
		{
			if (cb_bannerInstructions == null)
				cb_bannerInstructions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BannerInstructions);
			return cb_bannerInstructions;
		}

		/// <summary>
		/// Runs when Java calls bannerInstructions on a managed subclass and returns the override's
		/// Boolean wrapper as a JNI reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_BannerInstructions (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle makes a new local reference to the Boolean's Java object for Java
			// to receive. The managed wrapper keeps its own reference, so both stay valid after
			// the callback. A null result becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.BannerInstructions ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for bannerInstructions.
		/// </summary>
		static Delegate? cb_bannerInstructions;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='bannerInstructions' and count(parameter)=0]"
		[Register ("bannerInstructions", "()Ljava/lang/Boolean;", "GetBannerInstructionsHandler")]
		public abstract unsafe Java.Lang.Boolean? BannerInstructions ();

		/// <summary>
		/// This handler is for baseUrl, one of the string getters, and is built once and then
		/// reused.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetBaseUrlHandler ()
		{
			if (cb_baseUrl == null)
				cb_baseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BaseUrl);
			return cb_baseUrl;
		}

		/// <summary>
		/// Bridges Java's baseUrl call to the managed BaseUrl override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_BaseUrl (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string the override returns is copied into a Java string, and Java takes over
			// the returned local reference.
			return JNIEnv.NewString (__this.BaseUrl ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for baseUrl.
		/// </summary>
		static Delegate? cb_baseUrl;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='baseUrl' and count(parameter)=0]"
		[Register ("baseUrl", "()Ljava/lang/String;", "GetBaseUrlHandler")]
		public abstract unsafe string? BaseUrl ();

		/// <summary>
		/// This handler is for bearings, with the same no-argument delegate shape as the other
		/// string getters.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetBearingsHandler ()
		{
			if (cb_bearings == null)
				cb_bearings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Bearings);
			return cb_bearings;
		}

		/// <summary>
		/// Runs when Java calls bearings on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Bearings (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Whatever text Bearings returns reaches Java unchanged as a Java string, and a null
			// result reaches Java as null.
			return JNIEnv.NewString (__this.Bearings ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for bearings.
		/// </summary>
		static Delegate? cb_bearings;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='bearings' and count(parameter)=0]"
		[Register ("bearings", "()Ljava/lang/String;", "GetBearingsHandler")]
		public abstract unsafe string? Bearings ();

		/// <summary>
		/// Every handle lookup and method invocation on RouteOptions goes through this single set
		/// of peer members. The JNI name given here must match the Register attribute on the class,
		/// or lookups will resolve to the wrong Java type.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/RouteOptions", typeof (RouteOptions));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		public static unsafe Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? InvokeBuilder ()
		{
			// The key joins the Java method name and its JNI signature with a dot. If either part
			// drifts from the Java class, the lookup fails at run time rather than at compile
			// time.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", null);
			// The returned local reference is transferred to the wrapper, which releases it. A
			// null Java result becomes a null managed value.
			return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This handler is for continueStraight, a Boolean getter. Its placement after the static
		/// builder method has no effect, because handlers are found by the name in the Register
		/// attribute.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetContinueStraightHandler ()
		{
			if (cb_continueStraight == null)
				cb_continueStraight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ContinueStraight);
			return cb_continueStraight;
		}

		/// <summary>
		/// Bridges Java's continueStraight call to the ContinueStraight override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_ContinueStraight (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The reference returned is a new local one that belongs to Java. The Boolean object
			// the override returned is not released here.
			return JNIEnv.ToLocalJniHandle (__this.ContinueStraight ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for continueStraight.
		/// </summary>
		static Delegate? cb_continueStraight;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='continueStraight' and count(parameter)=0]"
		[Register ("continueStraight", "()Ljava/lang/Boolean;", "GetContinueStraightHandler")]
		public abstract unsafe Java.Lang.Boolean? ContinueStraight ();

		/// <summary>
		/// This handler is for coordinates. Its Java result type is java.util.List rather than a
		/// string or a Boolean, but the delegate shape is the same.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetCoordinatesHandler ()
		{
			if (cb_coordinates == null)
				cb_coordinates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Coordinates);
			return cb_coordinates;
		}

		/// <summary>
		/// Runs when Java calls coordinates on a managed subclass, turning the override's IList
		/// into a Java list reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Coordinates (IntPtr jnienv, IntPtr native__this)
		{
			// The receiver is looked up before Coordinates runs, so the override executes on the
			// managed object that already wraps native__this.
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed list is turned into a Java list reference for the return value. Java
			// owns that reference once it is returned, so it is not deleted here.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.Coordinates ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for coordinates.
		/// </summary>
		static Delegate? cb_coordinates;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='coordinates' and count(parameter)=0]"
		[Register ("coordinates", "()Ljava/util/List;", "GetCoordinatesHandler")]
		public abstract unsafe global::System.Collections.IList? Coordinates ();

		/// <summary>
		/// This handler is for exclude, one of the string getters.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetExcludeHandler ()
		{
			if (cb_exclude == null)
				cb_exclude = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Exclude);
			return cb_exclude;
		}

		/// <summary>
		/// Bridges Java's exclude call to the managed Exclude override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Exclude (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null from Exclude becomes a zero handle, which Java receives as null.
			return JNIEnv.NewString (__this.Exclude ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for exclude.
		/// </summary>
		static Delegate? cb_exclude;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='exclude' and count(parameter)=0]"
		[Register ("exclude", "()Ljava/lang/String;", "GetExcludeHandler")]
		public abstract unsafe string? Exclude ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		public static unsafe Com.Mapbox.Api.Directions.V5.Models.RouteOptions? FromJson (string? p0)
		{
			// The Java string is created before the try block, so the finally block always has a
			// reference to release, including when the invocation throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Everything that can fail after the string is created sits inside try. The finally
			// block therefore frees native_p0 on both the return path and the exception path.
			try {
				// A stackalloc buffer holds the single JNI argument. It lives only for the
				// duration of this call, so nothing may keep the pointer after the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// JniArgumentValue carries the raw string reference. When p0 is null, native_p0 is
				// zero and Java receives a null argument.
				__args [0] = new JniArgumentValue (native_p0);
				// This calls the static Java fromJson with the text. If the Java method throws,
				// the pending Java exception is raised in managed code from this call, and the
				// finally block still runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions;", __args);
				// Ownership of the returned local reference passes to the wrapper through
				// TransferLocalRef. It is therefore not deleted in the finally block, which frees
				// only the argument string.
				return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// DeleteLocalRef runs even if the call fails. Without it, repeated calls on a
				// long-lived thread would use up the JNI local reference table. Deleting a null
				// reference for a null input is harmless.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This handler is for geometries, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetGeometriesHandler ()
		{
			if (cb_geometries == null)
				cb_geometries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Geometries);
			return cb_geometries;
		}

		/// <summary>
		/// Bridges Java's geometries call to the managed Geometries override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Geometries (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string becomes the Java result through a fresh local reference that
			// Java owns.
			return JNIEnv.NewString (__this.Geometries ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for geometries.
		/// </summary>
		static Delegate? cb_geometries;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='geometries' and count(parameter)=0]"
		[Register ("geometries", "()Ljava/lang/String;", "GetGeometriesHandler")]
		public abstract unsafe string? Geometries ();

		/// <summary>
		/// This handler is for language, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetLanguageHandler ()
		{
			if (cb_language == null)
				cb_language = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Language);
			return cb_language;
		}

		/// <summary>
		/// Runs when Java calls language on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Language (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Language's result is copied into Java. An empty managed string stays empty and a
			// null stays null.
			return JNIEnv.NewString (__this.Language ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for language.
		/// </summary>
		static Delegate? cb_language;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='language' and count(parameter)=0]"
		[Register ("language", "()Ljava/lang/String;", "GetLanguageHandler")]
		public abstract unsafe string? Language ();

		/// <summary>
		/// This handler is for overview, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetOverviewHandler ()
		{
			if (cb_overview == null)
				cb_overview = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Overview);
			return cb_overview;
		}

		/// <summary>
		/// Bridges Java's overview call to the managed Overview override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Overview (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString runs after Overview returns, so an exception thrown by the override leaves
			// no Java string behind.
			return JNIEnv.NewString (__this.Overview ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for overview.
		/// </summary>
		static Delegate? cb_overview;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='overview' and count(parameter)=0]"
		[Register ("overview", "()Ljava/lang/String;", "GetOverviewHandler")]
		public abstract unsafe string? Overview ();

		/// <summary>
		/// This handler is for profile, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetProfileHandler ()
		{
			if (cb_profile == null)
				cb_profile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Profile);
			return cb_profile;
		}

		/// <summary>
		/// Runs when Java calls profile on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Profile (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The profile text from the override becomes the Java return value, and Java owns its
			// reference.
			return JNIEnv.NewString (__this.Profile ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for profile.
		/// </summary>
		static Delegate? cb_profile;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='profile' and count(parameter)=0]"
		[Register ("profile", "()Ljava/lang/String;", "GetProfileHandler")]
		public abstract unsafe string? Profile ();

		/// <summary>
		/// This handler is for radiuses, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetRadiusesHandler ()
		{
			if (cb_radiuses == null)
				cb_radiuses = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Radiuses);
			return cb_radiuses;
		}

		/// <summary>
		/// Bridges Java's radiuses call to the managed Radiuses override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Radiuses (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Radiuses returns a single string, and NewString passes it to Java as one Java
			// string.
			return JNIEnv.NewString (__this.Radiuses ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for radiuses.
		/// </summary>
		static Delegate? cb_radiuses;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='radiuses' and count(parameter)=0]"
		[Register ("radiuses", "()Ljava/lang/String;", "GetRadiusesHandler")]
		public abstract unsafe string? Radiuses ();

		/// <summary>
		/// This handler is for requestUuid, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetRequestUuidHandler ()
		{
			if (cb_requestUuid == null)
				cb_requestUuid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RequestUuid);
			return cb_requestUuid;
		}

		/// <summary>
		/// Runs when Java calls requestUuid on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_RequestUuid (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string is copied into a new Java string returned to the caller, and
			// no reference is kept on the managed side.
			return JNIEnv.NewString (__this.RequestUuid ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for requestUuid.
		/// </summary>
		static Delegate? cb_requestUuid;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='requestUuid' and count(parameter)=0]"
		[Register ("requestUuid", "()Ljava/lang/String;", "GetRequestUuidHandler")]
		public abstract unsafe string? RequestUuid ();

		/// <summary>
		/// This handler is for roundaboutExits, a Boolean getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetRoundaboutExitsHandler ()
		{
			if (cb_roundaboutExits == null)
				cb_roundaboutExits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RoundaboutExits);
			return cb_roundaboutExits;
		}

		/// <summary>
		/// Bridges Java's roundaboutExits call to the RoundaboutExits override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_RoundaboutExits (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Boolean wrapper from the override is returned as a new local reference. Returning
			// null lets Java tell an unset value apart from false.
			return JNIEnv.ToLocalJniHandle (__this.RoundaboutExits ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for roundaboutExits.
		/// </summary>
		static Delegate? cb_roundaboutExits;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='roundaboutExits' and count(parameter)=0]"
		[Register ("roundaboutExits", "()Ljava/lang/Boolean;", "GetRoundaboutExitsHandler")]
		public abstract unsafe Java.Lang.Boolean? RoundaboutExits ();

		/// <summary>
		/// This handler is for steps, a Boolean getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetStepsHandler ()
		{
			if (cb_steps == null)
				cb_steps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Steps);
			return cb_steps;
		}

		/// <summary>
		/// Runs when Java calls steps on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_Steps (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Boolean wrapper from Steps goes back to Java as a reference, so Java receives
			// the same object that the managed wrapper wraps.
			return JNIEnv.ToLocalJniHandle (__this.Steps ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for steps.
		/// </summary>
		static Delegate? cb_steps;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='steps' and count(parameter)=0]"
		[Register ("steps", "()Ljava/lang/Boolean;", "GetStepsHandler")]
		public abstract unsafe Java.Lang.Boolean? Steps ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		public static unsafe global::GoogleGson.TypeAdapter? TypeAdapter (global::GoogleGson.Gson? p0)
		{
			// One argument slot on the stack is enough for the single Gson parameter. No Java
			// string is created, so unlike FromJson there is nothing to free afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Gson is passed to Java as a null reference. Whether Java accepts that is
			// decided on the Java side.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The type adapter is obtained from Java on every call. This wrapper does not cache
			// it.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", __args);
			// Ownership of the returned adapter reference moves to the managed wrapper, and a null
			// result from Java becomes null.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This handler is for user, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetUserHandler ()
		{
			if (cb_user == null)
				cb_user = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_User);
			return cb_user;
		}

		/// <summary>
		/// Bridges Java's user call to the managed User override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_User (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// User's result becomes the Java string that Java receives as the return value.
			return JNIEnv.NewString (__this.User ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for user.
		/// </summary>
		static Delegate? cb_user;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='user' and count(parameter)=0]"
		[Register ("user", "()Ljava/lang/String;", "GetUserHandler")]
		public abstract unsafe string? User ();

		/// <summary>
		/// This handler is for voiceInstructions, a Boolean getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetVoiceInstructionsHandler ()
		{
			if (cb_voiceInstructions == null)
				cb_voiceInstructions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VoiceInstructions);
			return cb_voiceInstructions;
		}

		/// <summary>
		/// Runs when Java calls voiceInstructions on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_VoiceInstructions (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's Boolean, or null, is handed to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.VoiceInstructions ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for voiceInstructions.
		/// </summary>
		static Delegate? cb_voiceInstructions;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='voiceInstructions' and count(parameter)=0]"
		[Register ("voiceInstructions", "()Ljava/lang/Boolean;", "GetVoiceInstructionsHandler")]
		public abstract unsafe Java.Lang.Boolean? VoiceInstructions ();

		/// <summary>
		/// This handler is for voiceUnits, another string getter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetVoiceUnitsHandler ()
		{
			if (cb_voiceUnits == null)
				cb_voiceUnits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VoiceUnits);
			return cb_voiceUnits;
		}

		/// <summary>
		/// Bridges Java's voiceUnits call to the managed VoiceUnits override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_VoiceUnits (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The text from VoiceUnits is copied into a Java string for the return value.
			return JNIEnv.NewString (__this.VoiceUnits ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for voiceUnits.
		/// </summary>
		static Delegate? cb_voiceUnits;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='voiceUnits' and count(parameter)=0]"
		[Register ("voiceUnits", "()Ljava/lang/String;", "GetVoiceUnitsHandler")]
		public abstract unsafe string? VoiceUnits ();

		/// <summary>
		/// This handler is for waypointNames, the last of the getters that Java can call back into.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static Delegate GetWaypointNamesHandler ()
		{
			if (cb_waypointNames == null)
				cb_waypointNames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_WaypointNames);
			return cb_waypointNames;
		}

		/// <summary>
		/// Runs when Java calls waypointNames on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
		static IntPtr n_WaypointNames (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mapbox.Api.Directions.V5.Models.RouteOptions __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// WaypointNames returns one managed string, and it reaches Java as one Java string or
			// as null.
			return JNIEnv.NewString (__this.WaypointNames ());
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for waypointNames.
		/// </summary>
		static Delegate? cb_waypointNames;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions']/method[@name='waypointNames' and count(parameter)=0]"
		[Register ("waypointNames", "()Ljava/lang/String;", "GetWaypointNamesHandler")]
		public abstract unsafe string? WaypointNames ();

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']"
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteOptions$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Builder keeps its own class_ref and members, separate from the outer RouteOptions
			/// ones, so that lookups resolve against the nested Java class RouteOptions$Builder.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points inherited lookups at Builder._members, so calls on a builder resolve against
			/// the nested Java class and not against RouteOptions.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Both threshold values come from Builder._members. BuilderInvoker overrides
			/// ThresholdType but not ThresholdClass, so it keeps this Java class handle.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports Builder as the bound managed type. A managed subclass of Builder therefore
			/// differs from this value, and that difference is how the runtime recognizes it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The "$" in the JNI name marks the nested Java class. It must stay in step with the
			/// Register attribute on Builder.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/RouteOptions$Builder", typeof (Builder));

			/// <summary>
			/// Wraps an existing Java builder without running a Java constructor. BuilderInvoker
			/// reaches its base through this constructor when the runtime wraps a builder that Java
			/// returned.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/constructor[@name='RouteOptions.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// This is the signature key for the no-argument builder constructor, shared by the
				// start and finish steps below.
				const string __id = "()V";

				// This has the same guard as the RouteOptions constructor: a handle that is
				// already bound means the Java peer exists, and creating another would leak it.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The runtime type is passed so that a managed subclass of Builder gets a Java
				// instance of its own registered type.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// With TransferLocalRef, the wrapper takes over the local reference from
				// StartCreateInstance and keeps its own lasting reference to the Java builder, so
				// the builder outlives this constructor's JNI frame.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Once this returns, the Java builder exists and its constructor has run, so
				// setters and build may be called on it.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// This handler is for the builder's accessToken setter. The delegate has one more
			/// IntPtr than the getter delegates because the Java method takes one argument: the
			/// environment, the receiver and the string reference come in, and a builder reference
			/// goes out.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetAccessToken_Ljava_lang_String_Handler ()
			{
				if (cb_accessToken_Ljava_lang_String_ == null)
					cb_accessToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AccessToken_Ljava_lang_String_);
				return cb_accessToken_Ljava_lang_String_;
			}

			/// <summary>
			/// The suffix encodes the Java parameter type. That keeps each setter's native entry,
			/// delegate and cache field apart from the RouteOptions getter with the same Java name.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_AccessToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Builder callbacks look up the existing managed peer without taking ownership,
				// because the JNI caller still owns the reference to "this".
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString copies the Java string into a managed string without taking ownership
				// of the argument reference, which stays with the caller. A null Java string
				// becomes null.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the override becomes a local reference that Java
				// receives as the return value. Java owns it, so it is not released here.
				return JNIEnv.ToLocalJniHandle (__this.AccessToken (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the accessToken setter, separate from the RouteOptions
			/// getter cache of the same Java name.
			/// </summary>
			static Delegate? cb_accessToken_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='accessToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("accessToken", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAccessToken_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? AccessToken (string? p0);

			/// <summary>
			/// This handler is for the alternatives setter, which takes a java.lang.Boolean and
			/// returns the builder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetAlternatives_Ljava_lang_Boolean_Handler ()
			{
				if (cb_alternatives_Ljava_lang_Boolean_ == null)
					cb_alternatives_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Alternatives_Ljava_lang_Boolean_);
				return cb_alternatives_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Runs when Java calls alternatives on a managed Builder subclass. It converts the
			/// Boolean argument and passes the override's builder result back.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Alternatives_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Boolean argument is wrapped without taking ownership. A null Java Boolean
				// arrives as null and is never turned into false.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Whatever builder the override returns goes back to Java. A chaining override
				// that returns this gives Java a new reference to the same object it called.
				return JNIEnv.ToLocalJniHandle (__this.Alternatives (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the alternatives setter.
			/// </summary>
			static Delegate? cb_alternatives_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='alternatives' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("alternatives", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAlternatives_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Alternatives (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the annotations setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetAnnotations_Ljava_lang_String_Handler ()
			{
				if (cb_annotations_Ljava_lang_String_ == null)
					cb_annotations_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Annotations_Ljava_lang_String_);
				return cb_annotations_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's annotations setter call to the managed Annotations(string) override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Annotations_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A null Java string arrives as null and an empty one arrives as "", so the
				// override sees the same distinction Java made.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// A null builder from the override becomes a zero handle, which Java receives as
				// null.
				return JNIEnv.ToLocalJniHandle (__this.Annotations (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the annotations setter.
			/// </summary>
			static Delegate? cb_annotations_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='annotations' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("annotations", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAnnotations_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Annotations (string? p0);

			/// <summary>
			/// This handler is for the approaches setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetApproaches_Ljava_lang_String_Handler ()
			{
				if (cb_approaches_Ljava_lang_String_ == null)
					cb_approaches_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Approaches_Ljava_lang_String_);
				return cb_approaches_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls approaches on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Approaches_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument is copied into managed text before the override runs, so the
				// override never touches the JNI reference itself.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by Approaches becomes the Java return value through a new
				// local reference.
				return JNIEnv.ToLocalJniHandle (__this.Approaches (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the approaches setter.
			/// </summary>
			static Delegate? cb_approaches_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='approaches' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("approaches", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetApproaches_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Approaches (string? p0);

			/// <summary>
			/// This handler is for the bannerInstructions setter, which takes a java.lang.Boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetBannerInstructions_Ljava_lang_Boolean_Handler ()
			{
				if (cb_bannerInstructions_Ljava_lang_Boolean_ == null)
					cb_bannerInstructions_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BannerInstructions_Ljava_lang_Boolean_);
				return cb_bannerInstructions_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Bridges Java's bannerInstructions setter call to the managed override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_BannerInstructions_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java Boolean is wrapped rather than unboxed, so the override receives null,
				// true or false exactly as Java passed it.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's builder is returned to Java as a fresh local reference.
				return JNIEnv.ToLocalJniHandle (__this.BannerInstructions (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the bannerInstructions setter.
			/// </summary>
			static Delegate? cb_bannerInstructions_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='bannerInstructions' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("bannerInstructions", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBannerInstructions_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? BannerInstructions (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the baseUrl setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetBaseUrl_Ljava_lang_String_Handler ()
			{
				if (cb_baseUrl_Ljava_lang_String_ == null)
					cb_baseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BaseUrl_Ljava_lang_String_);
				return cb_baseUrl_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls baseUrl on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_BaseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string argument is read without taking ownership, so the Java caller still
				// owns and frees its reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The result of BaseUrl(p0) goes back to Java as the builder for further chained
				// calls.
				return JNIEnv.ToLocalJniHandle (__this.BaseUrl (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the baseUrl setter.
			/// </summary>
			static Delegate? cb_baseUrl_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='baseUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("baseUrl", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBaseUrl_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? BaseUrl (string? p0);

			/// <summary>
			/// This handler is for the bearings setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetBearings_Ljava_lang_String_Handler ()
			{
				if (cb_bearings_Ljava_lang_String_ == null)
					cb_bearings_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Bearings_Ljava_lang_String_);
				return cb_bearings_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's bearings setter call to the Bearings(string) override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Bearings_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java string is copied into a managed string before the override is called.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// A new local reference to the returned builder is handed to Java.
				return JNIEnv.ToLocalJniHandle (__this.Bearings (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the bearings setter.
			/// </summary>
			static Delegate? cb_bearings_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='bearings' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("bearings", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBearings_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Bearings (string? p0);

			/// <summary>
			/// The build handler uses the two-handle delegate shape because build takes no Java
			/// arguments, unlike every setter handler in Builder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetBuildHandler ()
			{
				// Once cb_build is set, later registrations of build reuse it.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Bridges Java's build call to the managed Build override. This is where a managed
			/// builder hands its finished RouteOptions back to Java.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Build returns a RouteOptions rather than a Builder. Its local reference is
				// handed back to Java as the return value.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for build.
			/// </summary>
			static Delegate? cb_build;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetBuildHandler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions? Build ();

			/// <summary>
			/// This handler is for the continueStraight setter, which takes a java.lang.Boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetContinueStraight_Ljava_lang_Boolean_Handler ()
			{
				if (cb_continueStraight_Ljava_lang_Boolean_ == null)
					cb_continueStraight_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ContinueStraight_Ljava_lang_Boolean_);
				return cb_continueStraight_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Runs when Java calls continueStraight on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_ContinueStraight_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Boolean argument is wrapped without taking ownership, so the caller's
				// reference is left for the caller to release.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's builder, or null, is returned to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ContinueStraight (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the continueStraight setter.
			/// </summary>
			static Delegate? cb_continueStraight_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='continueStraight' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("continueStraight", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetContinueStraight_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? ContinueStraight (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the coordinates setter, the only setter whose argument is a
			/// java.util.List.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetCoordinates_Ljava_util_List_Handler ()
			{
				if (cb_coordinates_Ljava_util_List_ == null)
					cb_coordinates_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Coordinates_Ljava_util_List_);
				return cb_coordinates_Ljava_util_List_;
			}

			/// <summary>
			/// Bridges Java's coordinates setter call to the Coordinates(IList) override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Coordinates_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// The receiver is looked up first, and then the list argument is wrapped as an
				// IList whose operations go through to the Java list.
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java list is wrapped, not copied, and ownership stays with the caller. The
				// null-forgiving operator only silences the compiler: a null list from Java still
				// arrives as null.
				global::System.Collections.IList? p0 = global::Android.Runtime.JavaList.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The builder returned by the override becomes the Java result through a new local
				// reference, and null stays null.
				return JNIEnv.ToLocalJniHandle (__this.Coordinates (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the coordinates setter.
			/// </summary>
			static Delegate? cb_coordinates_Ljava_util_List_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='coordinates' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("coordinates", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetCoordinates_Ljava_util_List_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Coordinates (global::System.Collections.IList? p0);

			/// <summary>
			/// This handler is for the exclude setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetExclude_Ljava_lang_String_Handler ()
			{
				if (cb_exclude_Ljava_lang_String_ == null)
					cb_exclude_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Exclude_Ljava_lang_String_);
				return cb_exclude_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls exclude on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Exclude_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A null Java argument arrives as null, so the override must accept a null p0.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The returned builder is converted to a local reference that Java owns.
				return JNIEnv.ToLocalJniHandle (__this.Exclude (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the exclude setter.
			/// </summary>
			static Delegate? cb_exclude_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='exclude' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("exclude", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetExclude_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Exclude (string? p0);

			/// <summary>
			/// This handler is for the geometries setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetGeometries_Ljava_lang_String_Handler ()
			{
				if (cb_geometries_Ljava_lang_String_ == null)
					cb_geometries_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Geometries_Ljava_lang_String_);
				return cb_geometries_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's geometries setter call to the managed override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Geometries_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument text is copied into managed memory before Geometries(p0) runs.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Java receives the override's builder through a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Geometries (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the geometries setter.
			/// </summary>
			static Delegate? cb_geometries_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='geometries' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("geometries", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetGeometries_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Geometries (string? p0);

			/// <summary>
			/// This handler is for the language setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetLanguage_Ljava_lang_String_Handler ()
			{
				if (cb_language_Ljava_lang_String_ == null)
					cb_language_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Language_Ljava_lang_String_);
				return cb_language_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls language on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Language_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString reads the argument without deleting it.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder from Language(p0) goes back to Java as the method result.
				return JNIEnv.ToLocalJniHandle (__this.Language (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the language setter.
			/// </summary>
			static Delegate? cb_language_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='language' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("language", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetLanguage_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Language (string? p0);

			/// <summary>
			/// This handler is for the overview setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetOverview_Ljava_lang_String_Handler ()
			{
				if (cb_overview_Ljava_lang_String_ == null)
					cb_overview_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Overview_Ljava_lang_String_);
				return cb_overview_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's overview setter call to the Overview(string) override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Overview_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The override receives a managed copy of the Java text, or null.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// A new local reference to the resulting builder is returned to Java.
				return JNIEnv.ToLocalJniHandle (__this.Overview (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the overview setter.
			/// </summary>
			static Delegate? cb_overview_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='overview' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("overview", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetOverview_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Overview (string? p0);

			/// <summary>
			/// This handler is for the profile setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetProfile_Ljava_lang_String_Handler ()
			{
				if (cb_profile_Ljava_lang_String_ == null)
					cb_profile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Profile_Ljava_lang_String_);
				return cb_profile_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls profile on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Profile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument is converted without taking ownership of the Java reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Java receives the builder returned by Profile(p0).
				return JNIEnv.ToLocalJniHandle (__this.Profile (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the profile setter.
			/// </summary>
			static Delegate? cb_profile_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='profile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("profile", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetProfile_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Profile (string? p0);

			/// <summary>
			/// This handler is for the radiuses setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetRadiuses_Ljava_lang_String_Handler ()
			{
				if (cb_radiuses_Ljava_lang_String_ == null)
					cb_radiuses_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Radiuses_Ljava_lang_String_);
				return cb_radiuses_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's radiuses setter call to the managed override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Radiuses_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The whole Java string is copied into one managed string, and no parsing happens
				// at this boundary.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's builder result is handed to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.Radiuses (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the radiuses setter.
			/// </summary>
			static Delegate? cb_radiuses_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='radiuses' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("radiuses", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRadiuses_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Radiuses (string? p0);

			/// <summary>
			/// This handler is for the requestUuid setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetRequestUuid_Ljava_lang_String_Handler ()
			{
				if (cb_requestUuid_Ljava_lang_String_ == null)
					cb_requestUuid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestUuid_Ljava_lang_String_);
				return cb_requestUuid_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls requestUuid on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_RequestUuid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string argument is copied without taking ownership.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder from RequestUuid(p0) returns to Java through a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.RequestUuid (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the requestUuid setter.
			/// </summary>
			static Delegate? cb_requestUuid_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='requestUuid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("requestUuid", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRequestUuid_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? RequestUuid (string? p0);

			/// <summary>
			/// This handler is for the roundaboutExits setter, which takes a java.lang.Boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetRoundaboutExits_Ljava_lang_Boolean_Handler ()
			{
				if (cb_roundaboutExits_Ljava_lang_Boolean_ == null)
					cb_roundaboutExits_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RoundaboutExits_Ljava_lang_Boolean_);
				return cb_roundaboutExits_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Bridges Java's roundaboutExits setter call to the managed override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_RoundaboutExits_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Boolean argument is wrapped as it stands, and null is passed on as null.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The returned builder goes back to Java as a fresh local reference.
				return JNIEnv.ToLocalJniHandle (__this.RoundaboutExits (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the roundaboutExits setter.
			/// </summary>
			static Delegate? cb_roundaboutExits_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='roundaboutExits' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("roundaboutExits", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRoundaboutExits_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? RoundaboutExits (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the steps setter, which takes a java.lang.Boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetSteps_Ljava_lang_Boolean_Handler ()
			{
				if (cb_steps_Ljava_lang_Boolean_ == null)
					cb_steps_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Steps_Ljava_lang_Boolean_);
				return cb_steps_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Runs when Java calls steps on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_Steps_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument is wrapped without taking ownership, so the reference stays the
				// caller's.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Java receives the builder returned by Steps(p0).
				return JNIEnv.ToLocalJniHandle (__this.Steps (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the steps setter.
			/// </summary>
			static Delegate? cb_steps_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='steps' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("steps", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetSteps_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Steps (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the user setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetUser_Ljava_lang_String_Handler ()
			{
				if (cb_user_Ljava_lang_String_ == null)
					cb_user_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_User_Ljava_lang_String_);
				return cb_user_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's user setter call to the User(string) override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_User_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument text is copied into a managed string, or null.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The resulting builder is returned to Java as a local reference that Java owns.
				return JNIEnv.ToLocalJniHandle (__this.User (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the user setter.
			/// </summary>
			static Delegate? cb_user_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='user' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("user", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetUser_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? User (string? p0);

			/// <summary>
			/// This handler is for the voiceInstructions setter, which takes a java.lang.Boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetVoiceInstructions_Ljava_lang_Boolean_Handler ()
			{
				if (cb_voiceInstructions_Ljava_lang_Boolean_ == null)
					cb_voiceInstructions_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_VoiceInstructions_Ljava_lang_Boolean_);
				return cb_voiceInstructions_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Runs when Java calls voiceInstructions on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_VoiceInstructions_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Boolean argument is wrapped, so true, false and null stay distinct.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's builder, or null, goes back to Java.
				return JNIEnv.ToLocalJniHandle (__this.VoiceInstructions (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the voiceInstructions setter.
			/// </summary>
			static Delegate? cb_voiceInstructions_Ljava_lang_Boolean_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='voiceInstructions' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("voiceInstructions", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetVoiceInstructions_Ljava_lang_Boolean_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? VoiceInstructions (global::Java.Lang.Boolean? p0);

			/// <summary>
			/// This handler is for the voiceUnits setter, which takes one Java string.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetVoiceUnits_Ljava_lang_String_Handler ()
			{
				if (cb_voiceUnits_Ljava_lang_String_ == null)
					cb_voiceUnits_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_VoiceUnits_Ljava_lang_String_);
				return cb_voiceUnits_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's voiceUnits setter call to the managed override.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_VoiceUnits_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java text is copied into managed memory before VoiceUnits(p0) runs.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// A new local reference to the returned builder is handed to Java.
				return JNIEnv.ToLocalJniHandle (__this.VoiceUnits (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the voiceUnits setter.
			/// </summary>
			static Delegate? cb_voiceUnits_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='voiceUnits' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("voiceUnits", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetVoiceUnits_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? VoiceUnits (string? p0);

			/// <summary>
			/// This handler is for the waypointNames setter, the last setter handler in Builder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static Delegate GetWaypointNames_Ljava_lang_String_Handler ()
			{
				if (cb_waypointNames_Ljava_lang_String_ == null)
					cb_waypointNames_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WaypointNames_Ljava_lang_String_);
				return cb_waypointNames_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls waypointNames on a managed Builder subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			static IntPtr n_WaypointNames_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument is copied without taking ownership of the Java reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by WaypointNames(p0) becomes the Java return value.
				return JNIEnv.ToLocalJniHandle (__this.WaypointNames (p0));
			}
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the waypointNames setter.
			/// </summary>
			static Delegate? cb_waypointNames_Ljava_lang_String_;
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteOptions.Builder']/method[@name='waypointNames' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("waypointNames", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetWaypointNames_Ljava_lang_String_Handler")]
			public abstract unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? WaypointNames (string? p0);
		}

		/// <summary>
		/// BuilderInvoker is the concrete type the runtime can create to wrap a Java
		/// RouteOptions$Builder returned from Java code. It uses the same Java class name as
		/// Builder, and DoNotGenerateAcw stops a Java callable wrapper from being generated for it.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteOptions$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			/// <summary>
			/// This constructor is called by the runtime when it wraps an existing Java object, so
			/// it binds the given handle and never creates a new Java instance.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// These are separate peer members keyed to BuilderInvoker, so that ThresholdType
			/// reports the invoker. Calls then take the non-virtual JNI path instead of being
			/// routed back into managed overrides, which would recurse without end.
			/// </summary>
			internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/RouteOptions$Builder", typeof (BuilderInvoker));

			/// <summary>
			/// Returns the invoker's own peer members, so every call made through this type,
			/// inherited or overridden, looks up methods with BuilderInvoker as the managed peer
			/// type.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports BuilderInvoker rather than Builder. ThresholdClass is inherited from
			/// Builder, so both name the same Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Implements the abstract accessToken setter by calling the Java method on the wrapped
			/// object, so the builder returned is whatever Java's own setter returns.
			/// </summary>
			[Register ("accessToken", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAccessToken_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? AccessToken (string? p0)
			{
				// The Java string for the argument is created before the try block, so the finally
				// block can always release it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The argument slot points at native_p0, so it must be filled after NewString
					// and before the call. Both are released when the method leaves, the string
					// through the finally block.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// InvokeAbstractObjectMethod dispatches virtually on the Java object. The
					// abstract Java method is therefore resolved to the concrete Java
					// implementation behind this handle.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("accessToken.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					// Builder setters return a builder reference. When that is the same Java
					// object, GetObject is expected to resolve it to the existing managed peer and
					// transfer the local reference to it.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument's local reference is released whether or not the call threw, so
					// chained setter calls do not pile up local references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the alternatives setter by forwarding the Boolean to the Java builder.
			/// </summary>
			[Register ("alternatives", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAlternatives_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Alternatives (global::Java.Lang.Boolean? p0)
			{
				// One argument slot matches the single Boolean parameter in the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A Boolean argument is an existing Java object, so nothing new is created and
				// there is nothing to release afterwards, unlike the string overloads. A null
				// argument is passed as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call runs on the Java object behind this handle. If the Java method throws,
				// the exception surfaces here, and no local reference is left to clean up.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("alternatives.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// The returned reference is transferred to the managed builder wrapper, and a null
				// from Java becomes null.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the annotations setter by passing a Java copy of the managed string to
			/// the Java builder.
			/// </summary>
			[Register ("annotations", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetAnnotations_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Annotations (string? p0)
			{
				// A null p0 gives a zero handle, which Java receives as a null argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The key joins the Java name and the signature with a dot, and it must match
					// the Register attribute above it.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("annotations.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument string is freed after the call, whether it returned or threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the approaches setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("approaches", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetApproaches_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Approaches (string? p0)
			{
				// A temporary Java string holds the argument for the length of the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call dispatches on the wrapped Java builder and returns its builder
					// result.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("approaches.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary Java string is freed in every case.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the bannerInstructions setter by forwarding the Boolean wrapper's handle.
			/// </summary>
			[Register ("bannerInstructions", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBannerInstructions_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? BannerInstructions (global::Java.Lang.Boolean? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The wrapper's existing handle is passed as is. No new reference is created, and
				// so none is deleted.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java setter runs on the wrapped builder.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("bannerInstructions.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// Ownership of the builder reference Java returns passes to the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the baseUrl setter by passing a Java copy of the string to the Java
			/// builder.
			/// </summary>
			[Register ("baseUrl", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBaseUrl_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? BaseUrl (string? p0)
			{
				// The argument is converted before try, so the finally block has a handle to free.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call dispatches virtually on the Java builder behind this wrapper.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("baseUrl.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freeing the argument here keeps a long chain of setter calls from filling
					// the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the bearings setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("bearings", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetBearings_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Bearings (string? p0)
			{
				// A temporary Java string holds the bearings argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs, and its builder result is wrapped below.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("bearings.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary Java string is released whether or not the call threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Calls Java's build on the wrapped builder and wraps the resulting RouteOptions.
			/// Unlike the setters, it returns a RouteOptions and not a builder.
			/// </summary>
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetBuildHandler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions? Build ()
			{
				// Build takes no arguments, so a null argument pointer is passed.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/mapbox/api/directions/v5/models/RouteOptions;", this, null);
				// A null result from build becomes a null managed value. Otherwise the returned
				// reference is transferred to the RouteOptions wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the continueStraight setter by forwarding the Boolean wrapper's handle.
			/// </summary>
			[Register ("continueStraight", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetContinueStraight_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? ContinueStraight (global::Java.Lang.Boolean? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a zero handle, so Java receives null and not false.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call dispatches on the Java builder behind this handle.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("continueStraight.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// The returned builder reference is handed to the managed wrapper, which releases
				// it.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the coordinates setter by passing a Java list for the managed IList to
			/// the Java builder.
			/// </summary>
			[Register ("coordinates", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetCoordinates_Ljava_util_List_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Coordinates (global::System.Collections.IList? p0)
			{
				// ToLocalJniHandle may create a new Java list for a managed IList. The resulting
				// local reference is released in the finally block.
				IntPtr native_p0 = global::Android.Runtime.JavaList.ToLocalJniHandle (p0);
				// Everything after the list conversion sits in try, so the list reference is freed
				// on every exit path.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter receives the list reference in the single argument slot.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("coordinates.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					// The builder Java returns is wrapped with ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The list reference is deleted after the call even if the builder kept the
					// list. The Java side holds its own reference, so deleting this local one does
					// not affect it.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the exclude setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("exclude", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetExclude_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Exclude (string? p0)
			{
				// A temporary Java string carries the exclude argument, or zero for null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call runs on the Java object behind this wrapper.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("exclude.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary string is freed on both the return path and the exception
					// path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the geometries setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("geometries", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetGeometries_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Geometries (string? p0)
			{
				// A temporary Java string holds the geometries argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs on the wrapped builder.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("geometries.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument string is released after the call in every case.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the language setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("language", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetLanguage_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Language (string? p0)
			{
				// The managed string is copied into a temporary Java string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call dispatches on the Java builder and returns its builder result.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("language.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary Java string is freed whether the call returned or threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the overview setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("overview", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetOverview_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Overview (string? p0)
			{
				// A temporary Java string holds the overview argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs on the object behind this handle.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("overview.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument reference is freed once the call is over.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the profile setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("profile", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetProfile_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Profile (string? p0)
			{
				// A temporary Java string carries the profile argument, or zero for null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call dispatches virtually on the wrapped Java builder.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("profile.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary string is released on every exit path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the radiuses setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("radiuses", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRadiuses_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Radiuses (string? p0)
			{
				// The managed string is copied into a temporary Java string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs, and its builder result is wrapped below.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("radiuses.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary Java string is freed whether or not the call threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the requestUuid setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("requestUuid", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRequestUuid_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? RequestUuid (string? p0)
			{
				// A temporary Java string holds the requestUuid argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call runs on the Java object behind this wrapper.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("requestUuid.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument reference is released after the call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the roundaboutExits setter by forwarding the Boolean wrapper's handle.
			/// </summary>
			[Register ("roundaboutExits", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetRoundaboutExits_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? RoundaboutExits (global::Java.Lang.Boolean? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The existing handle is borrowed, not copied, so nothing is freed after the call.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java setter runs on the wrapped builder.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("roundaboutExits.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// The returned builder reference is transferred to the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the steps setter by forwarding the Boolean wrapper's handle.
			/// </summary>
			[Register ("steps", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetSteps_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? Steps (global::Java.Lang.Boolean? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 becomes a zero handle, and Java sees a null Boolean.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call dispatches on the Java builder behind this handle.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("steps.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// Ownership of the builder reference Java returns passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the user setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("user", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetUser_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? User (string? p0)
			{
				// A temporary Java string carries the user argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs on the wrapped builder.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("user.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The temporary Java string is freed on every exit path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the voiceInstructions setter by forwarding the Boolean wrapper's handle.
			/// </summary>
			[Register ("voiceInstructions", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetVoiceInstructions_Ljava_lang_Boolean_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? VoiceInstructions (global::Java.Lang.Boolean? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The wrapper's handle is passed as it stands, and null becomes a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call dispatches virtually on the Java builder.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("voiceInstructions.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
				// The returned builder reference is handed to the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Implements the voiceUnits setter by forwarding the string to the Java builder.
			/// </summary>
			[Register ("voiceUnits", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetVoiceUnits_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? VoiceUnits (string? p0)
			{
				// The managed string is copied into a temporary Java string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Java setter runs on the object behind this handle.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("voiceUnits.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The argument string is released whether the call returned or threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Implements the waypointNames setter, the last forwarding call in the invoker, by
			/// passing the string to the Java builder.
			/// </summary>
			[Register ("waypointNames", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", "GetWaypointNames_Ljava_lang_String_Handler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("trimming", "IL2026:RequiresUnreferencedCode", Justification = "https://github.com/xamarin/xamarin-android/issues/6249")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder? WaypointNames (string? p0)
			{
				// A temporary Java string holds the waypointNames argument, or zero for null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The call dispatches on the wrapped Java builder and returns its builder
					// result.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("waypointNames.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteOptions$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freeing the temporary string here is the last step of every string setter in
					// the invoker.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
