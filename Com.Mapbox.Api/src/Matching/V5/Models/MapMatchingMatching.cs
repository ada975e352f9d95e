/*
 * Exposes a Java map-matching result model and its nested builder to C# through JNI, with calls
 * going both ways. Calls from C# go out through the static _members tables, which find Java
 * methods by a name-plus-signature string. Each returned local reference is wrapped in a managed
 * peer that takes it over. Calls from Java into a C# subclass come back through the n_ callbacks,
 * which the runtime finds by the handler names given in the Register attributes. Each handler
 * builds its delegate on first request and caches it in a static field. InvokeBuilder or ToBuilder
 * yields a Builder, each Builder setter returns a Builder for chaining, and Build turns it back
 * into a MapMatchingMatching.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Matching.V5.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']"
	[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingMatching", DoNotGenerateAcw=true)]
	public abstract class MapMatchingMatching : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='confidence' and count(parameter)=0]"
		[Register ("confidence", "()D", "GetConfidenceHandler")]
		public abstract double Confidence ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='distance' and count(parameter)=0]"
		[Register ("distance", "()D", "GetDistanceHandler")]
		public abstract double Distance ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='duration' and count(parameter)=0]"
		[Register ("duration", "()D", "GetDurationHandler")]
		public abstract double Duration ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='geometry' and count(parameter)=0]"
		[Register ("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
		public abstract string Geometry ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='legs' and count(parameter)=0]"
		[Register ("legs", "()Ljava/util/List;", "GetLegsHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> Legs ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='routeOptions' and count(parameter)=0]"
		[Register ("routeOptions", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetRouteOptionsHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions RouteOptions ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder ToBuilder ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='voiceLanguage' and count(parameter)=0]"
		[Register ("voiceLanguage", "()Ljava/lang/String;", "GetVoiceLanguageHandler")]
		public abstract string VoiceLanguage ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='weight' and count(parameter)=0]"
		[Register ("weight", "()D", "GetWeightHandler")]
		public abstract double Weight ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='weightName' and count(parameter)=0]"
		[Register ("weightName", "()Ljava/lang/String;", "GetWeightNameHandler")]
		public abstract string WeightName ();

		/// <summary>
		/// Hides the inherited class_ref with the JNI class handle that _members resolved from this
		/// type's Java class name; reading it touches the static _members field, so that field's
		/// initializer has already run.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every instance, including instances of C# subclasses, reports this one shared table, so
		/// method lookups made at this binding level resolve against the Java MapMatchingMatching
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// JNI class handle for this binding level, taken from the same _members table as class_ref
		/// so the two always agree.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type recorded in _members, here MapMatchingMatching itself; together with
		/// ThresholdClass it tells the runtime at which level of the hierarchy this binding sits.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		protected MapMatchingMatching (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/constructor[@name='MapMatchingMatching' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MapMatchingMatching () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the peer is already bound to a Java object by the time this body runs, the
			// constructor stops here instead of creating a second Java instance.
			if (PeerReference.IsValid)
				return;
			// JNI signature of the Java no-argument constructor: no parameters, void return.
			const string __id = "()V";
			// Passing the runtime type rather than typeof(MapMatchingMatching) lets a C# subclass
			// be created as its own Java counterpart instead of the abstract base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The peer takes over the new local reference from here on; it must be bound before
			// FinishCreateInstance, which works on this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the two-step creation begun by StartCreateInstance, so the Java object is
			// fully constructed before the managed constructor returns.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder InvokeBuilder ()
		{
			// Method name joined with its JNI signature: no arguments, returning the nested
			// Builder class.
			const string __id = "builder.()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
			try {
				// Static call on the Java class with no arguments; the result is a JNI local
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands the local reference to the wrapper, which then owns and
				// releases it; a zero handle from Java yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to confidence(); it stays null until the runtime first
		/// asks for it through GetConfidenceHandler.
		/// </summary>
		static Delegate cb_confidence;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the Register attribute on Confidence; the runtime looks
		/// it up by that name when a C# subclass overrides Confidence.
		/// </summary>
		static Delegate GetConfidenceHandler ()
		{
			// Built on first request and then reused, so later lookups get the same delegate
			// object.
			if (cb_confidence == null)
				cb_confidence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Confidence);
			return cb_confidence;
		}

		/// <summary>
		/// Entry point for Java: jnienv is the JNI environment and native__this is the Java object
		/// whose managed peer must answer.
		/// </summary>
		static double n_Confidence (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller; the lookup must not
			// delete that reference.
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A double maps directly to JNI D, so the value returns without conversion or any
			// reference handling.
			return __this.Confidence ();
		}
#pragma warning restore 0169

		static Delegate cb_distance;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached pattern as GetConfidenceHandler, wired to distance().
		/// </summary>
		static Delegate GetDistanceHandler ()
		{
			if (cb_distance == null)
				cb_distance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Distance);
			return cb_distance;
		}

		/// <summary>
		/// Returns the C# override's distance unchanged as a JNI double.
		/// </summary>
		static double n_Distance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Distance ();
		}
#pragma warning restore 0169

		static Delegate cb_duration;
#pragma warning disable 0169
		static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Duration);
			return cb_duration;
		}

		/// <summary>
		/// Returns the C# override's duration unchanged as a JNI double.
		/// </summary>
		static double n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration ();
		}
#pragma warning restore 0169

		static Delegate cb_geometry;
#pragma warning disable 0169
		static Delegate GetGeometryHandler ()
		{
			if (cb_geometry == null)
				cb_geometry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Geometry);
			return cb_geometry;
		}

		/// <summary>
		/// Returns IntPtr rather than string because Java expects an object reference for a
		/// java.lang.String result.
		/// </summary>
		static IntPtr n_Geometry (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a fresh Java string local reference for the caller; a null Geometry
			// result becomes a null reference.
			return JNIEnv.NewString (__this.Geometry ());
		}
#pragma warning restore 0169

		static Delegate cb_legs;
#pragma warning disable 0169
		static Delegate GetLegsHandler ()
		{
			if (cb_legs == null)
				cb_legs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Legs);
			return cb_legs;
		}

		static IntPtr n_Legs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle turns the managed IList into a local reference to a
			// java.util.List, which is the return type the ()Ljava/util/List; signature requires.
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.ToLocalJniHandle (__this.Legs ());
		}
#pragma warning restore 0169

		static Delegate cb_routeOptions;
#pragma warning disable 0169
		static Delegate GetRouteOptionsHandler ()
		{
			if (cb_routeOptions == null)
				cb_routeOptions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RouteOptions);
			return cb_routeOptions;
		}

		static IntPtr n_RouteOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the options' Java object, so
			// the managed peer keeps its own reference after the return.
			return JNIEnv.ToLocalJniHandle (__this.RouteOptions ());
		}
#pragma warning restore 0169

		static Delegate cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The builder returned by the C# override crosses back to Java as a new local
			// reference to its Java object.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike the handlers above, this one backs a virtual member, not an abstract one; the
		/// runtime uses it only when a C# subclass overrides ToDirectionRoute.
		/// </summary>
		static Delegate cb_toDirectionRoute;
#pragma warning disable 0169
		static Delegate GetToDirectionRouteHandler ()
		{
			if (cb_toDirectionRoute == null)
				cb_toDirectionRoute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToDirectionRoute);
			return cb_toDirectionRoute;
		}

		/// <summary>
		/// Lets Java reach a C# override of ToDirectionRoute, returning the resulting route as a
		/// local reference.
		/// </summary>
		static IntPtr n_ToDirectionRoute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToDirectionRoute ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='toDirectionRoute' and count(parameter)=0]"
		[Register ("toDirectionRoute", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute;", "GetToDirectionRouteHandler")]
		public virtual unsafe global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute ToDirectionRoute ()
		{
			// Method name and signature: no arguments, returning a DirectionsRoute from the
			// directions package.
			const string __id = "toDirectionRoute.()Lcom/mapbox/api/directions/v5/models/DirectionsRoute;";
			try {
				// InvokeVirtualObjectMethod compares this object's type with the managed type in
				// _members and chooses between virtual and non-virtual dispatch. A base call made
				// from a C# override therefore reaches the Java implementation instead of looping
				// back through n_ToDirectionRoute.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes over the returned local reference; a zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// Static Java method that takes a Gson instance and returns a TypeAdapter.
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			try {
				// One stack-allocated argument slot; it lives only for this call, which is all the
				// JNI call needs.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Gson is passed as a zero handle, meaning Java null. Any other Gson is
				// passed as its existing handle, without making a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The adapter returned by Java is wrapped, and the wrapper owns that local
				// reference.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_voiceLanguage;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached handler pattern, here for voiceLanguage().
		/// </summary>
		static Delegate GetVoiceLanguageHandler ()
		{
			if (cb_voiceLanguage == null)
				cb_voiceLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VoiceLanguage);
			return cb_voiceLanguage;
		}

		static IntPtr n_VoiceLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the C# override's result into a Java string local reference; null
			// becomes a null reference.
			return JNIEnv.NewString (__this.VoiceLanguage ());
		}
#pragma warning restore 0169

		static Delegate cb_weight;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached handler pattern, here for weight().
		/// </summary>
		static Delegate GetWeightHandler ()
		{
			if (cb_weight == null)
				cb_weight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_Weight);
			return cb_weight;
		}

		/// <summary>
		/// Returns the C# override's weight unchanged as a JNI double.
		/// </summary>
		static double n_Weight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Weight ();
		}
#pragma warning restore 0169

		static Delegate cb_weightName;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached handler pattern, here for weightName().
		/// </summary>
		static Delegate GetWeightNameHandler ()
		{
			if (cb_weightName == null)
				cb_weightName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_WeightName);
			return cb_weightName;
		}

		static IntPtr n_WeightName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// As with geometry and voiceLanguage, the managed string is converted to a new Java
			// string reference for the caller.
			return JNIEnv.NewString (__this.WeightName ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method table shared by every static and instance call in this class, keyed by the JNI
		/// class name and tied to MapMatchingMatching as its managed type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingMatching", typeof (MapMatchingMatching));

		/// <summary>
		/// Registered to the same Java class as Builder, this concrete subclass gives the runtime a
		/// type it can create when a Java builder object must be wrapped, because Builder itself is
		/// abstract.
		/// </summary>
		[Register ("com/mapbox/api/matching/v5/models/MapMatchingMatching$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder {
			/// <summary>
			/// Wraps an existing Java builder reference, following the ownership given by transfer.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returns the invoker's own table, which hides Builder's, so every call below resolves
			/// against the Java builder class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the invoker type rather than Builder, matching the managed type in the
			/// invoker's own table.
			/// </summary>
			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching Build ()
			{
				// Method name and signature: no arguments, returning the model class.
				const string __id = "build.()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching;";
				try {
					// InvokeAbstractObjectMethod always dispatches virtually, so the Java object's
					// own build() runs.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The built model arrives as a local reference that the new wrapper takes
					// over; a zero handle yields null.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='confidence' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("confidence", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetConfidence_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Confidence (double p0)
			{
				// Setter signature: one double parameter, returning the Builder so calls can
				// chain.
				const string __id = "confidence.(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The double is passed by value, so no JNI reference is created and there is
					// nothing to release afterwards.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The Java setter's return value is wrapped as a Builder, and callers chain
					// their next call on that wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("distance", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetDistance_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Distance (double p0)
			{
				const string __id = "distance.(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same by-value double argument as Confidence.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("duration", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetDuration_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Duration (double p0)
			{
				const string __id = "duration.(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same by-value double argument as Confidence.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='geometry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Geometry (string p0)
			{
				// One java.lang.String parameter, returning the Builder.
				const string __id = "geometry.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				// Converted before the try so the finally block can release it whether or not the
				// Java call throws.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the local reference created by NewString, so each call leaves no
					// extra Java string reference behind.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='legs' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("legs", "(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetLegs_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Legs (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> p0)
			{
				const string __id = "legs.(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				// Yields a local reference to a Java list holding the given legs; it is released
				// in the finally block after the call.
				var native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the list reference made for this call, whatever the outcome.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='routeOptions' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.RouteOptions']]"
			[Register ("routeOptions", "(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder RouteOptions (global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions p0)
			{
				// One RouteOptions parameter, returning the Builder.
				const string __id = "routeOptions.(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// RouteOptions is already a Java peer, so its handle is passed as it is, with
					// null mapped to zero; no temporary reference is created.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='voiceLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("voiceLanguage", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetVoiceLanguage_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder VoiceLanguage (string p0)
			{
				const string __id = "voiceLanguage.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				// Same string conversion as Geometry, for the voice language value.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary Java string created for this call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='weight' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("weight", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetWeight_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Weight (double p0)
			{
				const string __id = "weight.(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same by-value double argument as Confidence.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='weightName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("weightName", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetWeightName_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder WeightName (string p0)
			{
				const string __id = "weightName.(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
				// Same string conversion as Geometry, for the weight name.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary Java string created for this call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// The new modifier hides Builder._members; this plain JniPeerMembers, tied to the
			/// invoker type, serves the invoker's calls above.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingMatching$Builder", typeof (MapMatchingMatching.BuilderInvoker));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']"
		[global::Android.Runtime.Register ("com/mapbox/api/matching/v5/models/MapMatchingMatching$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='confidence' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("confidence", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetConfidence_DHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Confidence (double p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("distance", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetDistance_DHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Distance (double p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("duration", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetDuration_DHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Duration (double p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='geometry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Geometry (string p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='legs' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("legs", "(Ljava/util/List;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetLegs_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Legs (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='routeOptions' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.RouteOptions']]"
			[Register ("routeOptions", "(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder RouteOptions (global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='voiceLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("voiceLanguage", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetVoiceLanguage_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder VoiceLanguage (string p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='weight' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("weight", "(D)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetWeight_DHandler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder Weight (double p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/method[@name='weightName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("weightName", "(Ljava/lang/String;)Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetWeightName_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder WeightName (string p0);

			/// <summary>
			/// Hides the inherited class_ref with the JNI class handle of the Java builder class,
			/// resolved through Builder's own _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Every Builder subclass reports this table unless it hides it, as BuilderInvoker
			/// does.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// JNI class handle for the Builder binding level, taken from the same table as
			/// class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type recorded in Builder's table, used alongside ThresholdClass to place
			/// this binding level.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder object, following the ownership given by transfer.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching.Builder']/constructor[@name='MapMatchingMatching.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a Java object when this peer is already bound to one.
				if (PeerReference.IsValid)
					return;
				const string __id = "()V";
				// Passing the runtime type lets a C# Builder subclass be created as its own Java
				// counterpart class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new local reference to this peer before creation is finished.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the two-step creation, so the Java builder is fully constructed when
				// the managed constructor returns.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Cached delegate for Java calls to build() on a C# Builder subclass; it is created on
			/// first request.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Found by the runtime through the GetBuildHandler name in the Register attribute on
			/// Build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Finds the managed builder for the Java object without taking over the caller's
			/// reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The C# Build result goes back to Java as a new local reference to the model's
				// Java object.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static Delegate cb_confidence_D;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy, cached pattern for the confidence setter.
			/// </summary>
			static Delegate GetConfidence_DHandler ()
			{
				if (cb_confidence_D == null)
					cb_confidence_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Confidence_D);
				return cb_confidence_D;
			}

			/// <summary>
			/// The Java double arrives in p0 unconverted; only the returned Builder needs turning
			/// into a reference.
			/// </summary>
			static IntPtr n_Confidence_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the C# setter is handed back to Java as a new local
				// reference.
				return JNIEnv.ToLocalJniHandle (__this.Confidence (p0));
			}
#pragma warning restore 0169

			static Delegate cb_distance_D;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy, cached pattern for the distance setter.
			/// </summary>
			static Delegate GetDistance_DHandler ()
			{
				if (cb_distance_D == null)
					cb_distance_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Distance_D);
				return cb_distance_D;
			}

			/// <summary>
			/// As with the confidence setter, only the returned Builder needs converting.
			/// </summary>
			static IntPtr n_Distance_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Distance (p0));
			}
#pragma warning restore 0169

			static Delegate cb_duration_D;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy, cached pattern for the duration setter.
			/// </summary>
			static Delegate GetDuration_DHandler ()
			{
				if (cb_duration_D == null)
					cb_duration_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Duration_D);
				return cb_duration_D;
			}

			/// <summary>
			/// As with the confidence setter, only the returned Builder needs converting.
			/// </summary>
			static IntPtr n_Duration_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Duration (p0));
			}
#pragma warning restore 0169

			static Delegate cb_geometry_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for the geometry setter, which takes one Java string.
			/// </summary>
			static Delegate GetGeometry_Ljava_lang_String_Handler ()
			{
				if (cb_geometry_Ljava_lang_String_ == null)
					cb_geometry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Geometry_Ljava_lang_String_);
				return cb_geometry_Ljava_lang_String_;
			}

			static IntPtr n_Geometry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString with DoNotTransfer copies the Java string into a managed string and
				// leaves the caller's reference alone; a null reference yields null.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Geometry (p0));
			}
#pragma warning restore 0169

			static Delegate cb_legs_Ljava_util_List_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for the legs setter, which takes a Java list.
			/// </summary>
			static Delegate GetLegs_Ljava_util_List_Handler ()
			{
				if (cb_legs_Ljava_util_List_ == null)
					cb_legs_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Legs_Ljava_util_List_);
				return cb_legs_Ljava_util_List_;
			}

			static IntPtr n_Legs_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// FromJniHandle with DoNotTransfer wraps the incoming Java list as an IList
				// without taking over the caller's reference.
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Legs (p0));
			}
#pragma warning restore 0169

			static Delegate cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for the routeOptions setter, which takes a RouteOptions object.
			/// </summary>
			static Delegate GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler ()
			{
				if (cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_ == null)
					cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_);
				return cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_;
			}

			static IntPtr n_RouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the incoming options object without taking over its reference; a zero
				// handle yields null.
				global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.RouteOptions (p0));
			}
#pragma warning restore 0169

			static Delegate cb_voiceLanguage_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for the voiceLanguage setter, which takes one Java string.
			/// </summary>
			static Delegate GetVoiceLanguage_Ljava_lang_String_Handler ()
			{
				if (cb_voiceLanguage_Ljava_lang_String_ == null)
					cb_voiceLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_VoiceLanguage_Ljava_lang_String_);
				return cb_voiceLanguage_Ljava_lang_String_;
			}

			static IntPtr n_VoiceLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the incoming Java string with DoNotTransfer, leaving the caller's
				// reference alone, as in the geometry handler.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.VoiceLanguage (p0));
			}
#pragma warning restore 0169

			static Delegate cb_weight_D;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy, cached pattern for the weight setter.
			/// </summary>
			static Delegate GetWeight_DHandler ()
			{
				if (cb_weight_D == null)
					cb_weight_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Weight_D);
				return cb_weight_D;
			}

			/// <summary>
			/// As with the confidence setter, only the returned Builder needs converting.
			/// </summary>
			static IntPtr n_Weight_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Weight (p0));
			}
#pragma warning restore 0169

			static Delegate cb_weightName_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for the weightName setter, which takes one Java string.
			/// </summary>
			static Delegate GetWeightName_Ljava_lang_String_Handler ()
			{
				if (cb_weightName_Ljava_lang_String_ == null)
					cb_weightName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WeightName_Ljava_lang_String_);
				return cb_weightName_Ljava_lang_String_;
			}

			static IntPtr n_WeightName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the incoming Java string with DoNotTransfer, leaving the caller's
				// reference alone, as in the geometry handler.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WeightName (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Builder's own method table, tied to the abstract Builder type and used for
			/// construction and class lookups here; BuilderInvoker hides it with a table of its
			/// own.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/matching/v5/models/MapMatchingMatching$Builder", typeof (MapMatchingMatching.Builder));
		}
	}
}
