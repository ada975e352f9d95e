/*
 * Binds a Java route model and its nested builder to .NET over JNI, and carries calls in both
 * directions. Managed callers reach Java through the static entry points (builder, fromJson,
 * typeAdapter) and, for builder objects that exist only on the Java side, through BuilderInvoker.
 * Java reaches managed subclasses through the lazily cached handler delegates: each unwraps the
 * Java receiver and argument, calls the abstract managed member, and returns the result as a new
 * local JNI reference. Each class keeps one static peer-member table that resolves its methods and
 * constructors by name and JNI signature. A typical build chains setters on a Builder and ends
 * with Build.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Com.Mapbox.Api.Directions.V5.Models
{
    /// <summary>
    /// The Register attribute ties this abstract class to the Java class of the same path.
    /// DoNotGenerateAcw means no separate Java wrapper class is produced for this type itself, so
    /// Java sees the existing class.
    /// </summary>
    [Register("com/mapbox/api/directions/v5/models/DirectionsRoute", DoNotGenerateAcw = true)]
    public abstract class DirectionsRoute : DirectionsJsonObject
    {
        /// <summary>
        /// Per-class lookup table, keyed by the JNI class name, that every static call, constructor
        /// call and class-handle property below goes through. It is keyed to DirectionsRoute, so it
        /// is distinct from the table the nested Builder keeps.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/mapbox/api/directions/v5/models/DirectionsRoute", typeof(DirectionsRoute));

        /// <java-name>
        /// distance
        /// </java-name>
        [Register("distance", "()Ljava/lang/Double;", "GetDistanceHandler")]
        public abstract Java.Lang.Double Distance();

        /// <java-name>
        /// duration
        /// </java-name>
        [Register("duration", "()Ljava/lang/Double;", "GetDurationHandler")]
        public abstract Java.Lang.Double Duration();

        /// <java-name>
        /// geometry
        /// </java-name>
        [Register("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
        public abstract string Geometry();

        /// <java-name>
        /// legs
        /// </java-name>
        [Register("legs", "()Ljava/util/List;", "GetLegsHandler")]
        public abstract IList<RouteLeg> Legs();

        /// <java-name>
        /// routeOptions
        /// </java-name>
        [Register("routeOptions", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetRouteOptionsHandler")]
        public abstract RouteOptions RouteOptions();

        /// <java-name>
        /// toBuilder
        /// </java-name>
        [Register("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetToBuilderHandler")]
        public abstract DirectionsRoute.Builder ToBuilder();

        /// <java-name>
        /// voiceLanguage
        /// </java-name>
        [Register("voiceLanguage", "()Ljava/lang/String;", "GetVoiceLanguageHandler")]
        public abstract string VoiceLanguage();

        /// <java-name>
        /// weight
        /// </java-name>
        [Register("weight", "()Ljava/lang/Double;", "GetWeightHandler")]
        public abstract Java.Lang.Double Weight();

        /// <java-name>
        /// weightName
        /// </java-name>
        [Register("weightName", "()Ljava/lang/String;", "GetWeightNameHandler")]
        public abstract string WeightName();

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the peer table rather than looked up again
        /// on each use.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object this class's table, so instance calls made through the
        /// base resolve against DirectionsRoute rather than a parent class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, reports the Java class and managed type this wrapper level
        /// stands for; the base object compares against them when choosing how to dispatch a call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. The transfer value
        /// decides whether this wrapper takes over the given reference or leaves it with the
        /// caller.
        /// </summary>
        protected DirectionsRoute(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object to back a managed instance. The base call passes a zero handle
        /// so that no Java object exists yet when the body runs.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe DirectionsRoute() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle can already be set when the Java side built the object first and is only
            // now activating its managed peer; creating a second Java object would orphan the
            // first.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // GetType() is passed rather than typeof(DirectionsRoute), so a managed subclass
                // gets a Java instance of its own matching class.
                var __id = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // The wrapper is attached to the new reference before the Java constructor runs.
                // Any callback into managed code during construction can then find this peer.
                // TransferLocalRef hands the local reference over to the wrapper.
                SetHandle(__id.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the no-argument Java constructor, matching the "()V" signature used to
                // start creation.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Static factory that asks Java for a fresh builder. The returned wrapper is either a
        /// managed Builder subclass or an invoker around a Java-side builder.
        /// </summary>
        [Register("builder", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "")]
        public static unsafe DirectionsRoute.Builder InvokeBuilder()
        {
            // The method key is the Java name, a dot, then the JNI signature: no arguments,
            // returning the nested Builder class written with '$'.
            const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
            try
            {
                // Passes null for the argument block because the Java method takes no parameters.
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                // TransferLocalRef lets the wrapper take over, and later release, the local
                // reference the call returned.
                return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for the distance callback, created on first request and reused for every
        /// later one.
        /// </summary>
        static Delegate cb_distance;
#pragma warning disable 0169
        static Delegate GetDistanceHandler()
        {
            // The delegate type reads as JNI environment, Java receiver, returned object handle.
            // The wrapper adds the exception marshalling needed before Java can call it.
            if (cb_distance == null)
                cb_distance = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Distance);
            return cb_distance;
        }

        /// <summary>
        /// Runs when Java calls distance() on an object whose managed peer derives from this class.
        /// </summary>
        static IntPtr n_Distance(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the receiver reference belongs to the Java caller. The
            // returned Double is turned into a new local reference that Java receives as the
            // method result.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Distance());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for duration(), filled on first request like the distance one.
        /// </summary>
        static Delegate cb_duration;
#pragma warning disable 0169
        static Delegate GetDurationHandler()
        {
            if (cb_duration == null)
                cb_duration = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Duration);
            return cb_duration;
        }

        /// <summary>
        /// Same pattern as n_Distance: find the managed peer for the Java receiver, call Duration,
        /// and hand back a local reference to the boxed Double.
        /// </summary>
        static IntPtr n_Duration(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Duration());
        }
#pragma warning restore 0169

        /// <summary>
        /// Static entry point that asks Java to parse a JSON string into a route, so the parsing
        /// happens entirely on the Java side.
        /// </summary>
        [Register("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute;", "")]
        public static unsafe DirectionsRoute FromJson(string p0)
        {
            const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute;";
            // Copies the managed string into a new Java string. That local reference is owned here
            // and must be released after the call.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                // A one-slot argument block on the stack, which is enough for the single String
                // parameter and needs no heap allocation.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // The result is wrapped with TransferLocalRef, so the wrapper owns the returned
                // reference.
                return GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the temporary string reference even when the Java call throws, so
                // repeated calls do not build up local references.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Cached delegate for geometry(); its shape matches the other no-argument callbacks.
        /// </summary>
        static Delegate cb_geometry;
#pragma warning disable 0169
        static Delegate GetGeometryHandler()
        {
            if (cb_geometry == null)
                cb_geometry = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Geometry);
            return cb_geometry;
        }

        static IntPtr n_Geometry(IntPtr jnienv, IntPtr native__this)
        {
            // Geometry returns a managed string, so it is converted with NewString into a Java
            // string reference instead of going through ToLocalJniHandle.
            return JNIEnv.NewString(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Geometry());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for legs(), created on first use.
        /// </summary>
        static Delegate cb_legs;
#pragma warning disable 0169
        static Delegate GetLegsHandler()
        {
            if (cb_legs == null)
                cb_legs = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Legs);
            return cb_legs;
        }

        static IntPtr n_Legs(IntPtr jnienv, IntPtr native__this)
        {
            // The managed IList of legs is converted with JavaList into a Java java.util.List
            // handle, because Java expects a List and not a managed collection.
            return Android.Runtime.JavaList<Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Legs());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for routeOptions(), created on first use.
        /// </summary>
        static Delegate cb_routeOptions;
#pragma warning disable 0169
        static Delegate GetRouteOptionsHandler()
        {
            if (cb_routeOptions == null)
                cb_routeOptions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_RouteOptions);
            return cb_routeOptions;
        }

        static IntPtr n_RouteOptions(IntPtr jnienv, IntPtr native__this)
        {
            // Unwraps the receiver without taking ownership, calls RouteOptions, and returns the
            // options object as a new local reference.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RouteOptions());
        }
#pragma warning restore 0169

        /// <summary>
        /// Static Java call that returns the Gson TypeAdapter for this model. The Gson instance
        /// passed in is handed straight through to Java.
        /// </summary>
        [Register("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
        public static unsafe GoogleGson.TypeAdapter TypeAdapter(GoogleGson.Gson p0)
        {
            const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null Gson is passed to Java as a zero handle, which JNI reads as Java null.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // The adapter comes back as a Java object and is wrapped with ownership of the
                // returned local reference.
                return global::Java.Lang.Object.GetObject<GoogleGson.TypeAdapter>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for toBuilder(), used when Java asks a managed route for a builder
        /// prefilled from it.
        /// </summary>
        static Delegate cb_toBuilder;
#pragma warning disable 0169
        static Delegate GetToBuilderHandler()
        {
            if (cb_toBuilder == null)
                cb_toBuilder = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ToBuilder);
            return cb_toBuilder;
        }

        static IntPtr n_ToBuilder(IntPtr jnienv, IntPtr native__this)
        {
            // Returns the Builder produced by the managed ToBuilder override to Java as a local
            // reference.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToBuilder());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for voiceLanguage(), created on first request.
        /// </summary>
        static Delegate cb_voiceLanguage;
#pragma warning disable 0169
        static Delegate GetVoiceLanguageHandler()
        {
            if (cb_voiceLanguage == null)
                cb_voiceLanguage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_VoiceLanguage);
            return cb_voiceLanguage;
        }

        static IntPtr n_VoiceLanguage(IntPtr jnienv, IntPtr native__this)
        {
            // Like geometry, this string result is converted with NewString before it is returned
            // to Java.
            return JNIEnv.NewString(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).VoiceLanguage());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for weight(), created on first request.
        /// </summary>
        static Delegate cb_weight;
#pragma warning disable 0169
        static Delegate GetWeightHandler()
        {
            if (cb_weight == null)
                cb_weight = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Weight);
            return cb_weight;
        }

        static IntPtr n_Weight(IntPtr jnienv, IntPtr native__this)
        {
            // Unwraps the receiver, calls Weight, and hands the boxed Double back as a new local
            // reference.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Weight());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for weightName(), created on first request.
        /// </summary>
        static Delegate cb_weightName;
#pragma warning disable 0169
        static Delegate GetWeightNameHandler()
        {
            if (cb_weightName == null)
                cb_weightName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_WeightName);
            return cb_weightName;
        }

        static IntPtr n_WeightName(IntPtr jnienv, IntPtr native__this)
        {
            // The weight name is a managed string, so it is returned through NewString, the same
            // way as the other string getters.
            return JNIEnv.NewString(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).WeightName());
        }
#pragma warning restore 0169
        // Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']"
        [Register("com/mapbox/api/directions/v5/models/DirectionsRoute$Builder", DoNotGenerateAcw = true)]
        public abstract class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Each setter takes one value and returns a builder, so calls can be chained. The JNI
            /// signature here reads: takes java.lang.Double, returns the nested Builder class.
            /// </summary>
            [Register("distance", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetDistance_Ljava_lang_Double_Handler")]
            public abstract DirectionsRoute.Builder Distance(Java.Lang.Double p0);

            /// <summary>
            /// Duration setter with the same shape as Distance: one boxed Double in, a builder out.
            /// </summary>
            [Register("duration", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetDuration_Ljava_lang_Double_Handler")]
            public abstract DirectionsRoute.Builder Duration(Java.Lang.Double p0);

            /// <summary>
            /// Geometry setter; the parameter is a managed string, converted at the JNI boundary in
            /// both directions.
            /// </summary>
            [Register("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
            public abstract DirectionsRoute.Builder Geometry(string p0);

            /// <summary>
            /// Legs setter. The list is converted between a managed IList and a Java List at the
            /// boundary, in whichever direction the call runs.
            /// </summary>
            [Register("legs", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetLegs_Ljava_util_List_Handler")]
            public abstract DirectionsRoute.Builder Legs(IList<RouteLeg> p0);

            /// <summary>
            /// Route options setter taking the options model object.
            /// </summary>
            [Register("routeOptions", "(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler")]
            public abstract DirectionsRoute.Builder RouteOptions(Com.Mapbox.Api.Directions.V5.Models.RouteOptions p0);

            /// <summary>
            /// Voice language setter taking a string.
            /// </summary>
            [Register("voiceLanguage", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetVoiceLanguage_Ljava_lang_String_Handler")]
            public abstract DirectionsRoute.Builder VoiceLanguage(string p0);

            /// <summary>
            /// Weight setter taking a boxed Double.
            /// </summary>
            [Register("weight", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetWeight_Ljava_lang_Double_Handler")]
            public abstract DirectionsRoute.Builder Weight(Java.Lang.Double p0);

            /// <summary>
            /// Weight name setter taking a string.
            /// </summary>
            [Register("weightName", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetWeightName_Ljava_lang_String_Handler")]
            public abstract DirectionsRoute.Builder WeightName(string p0);

            /// <summary>
            /// Ends a setter chain and produces the route. It is the only Builder member that
            /// returns DirectionsRoute rather than a builder.
            /// </summary>
            [Register("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute;", "GetBuildHandler")]
            public abstract DirectionsRoute Build();
            /// <summary>
            /// Cached delegate for the distance setter callback. The name carries the Java
            /// parameter type, so it does not clash with the outer class's getter delegate.
            /// </summary>
            static Delegate cb_distance_Ljava_lang_Double_;
#pragma warning disable 0169
            /// <summary>
            /// The delegate type has one more IntPtr than the getters: environment, receiver,
            /// argument, then the returned builder handle.
            /// </summary>
            static Delegate GetDistance_Ljava_lang_Double_Handler()
            {
                if (cb_distance_Ljava_lang_Double_ == null)
                    cb_distance_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Distance_Ljava_lang_Double_);
                return cb_distance_Ljava_lang_Double_;
            }

            /// <summary>
            /// Runs when Java calls distance(Double) on a builder whose managed peer derives from
            /// Builder.
            /// </summary>
            static IntPtr n_Distance_Ljava_lang_Double_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The argument reference is borrowed from the Java caller, so it is wrapped with
                // DoNotTransfer and is not released here.
                Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<Java.Lang.Double>(native_p0, JniHandleOwnership.DoNotTransfer);
                // Whatever builder the override returns, this one or another, goes back to Java as
                // a new local reference.
                return JNIEnv.ToLocalJniHandle(__this.Distance(p0));
            }
#pragma warning restore 0169

            static Delegate cb_duration_Ljava_lang_Double_;
#pragma warning disable 0169
            static Delegate GetDuration_Ljava_lang_Double_Handler()
            {
                if (cb_duration_Ljava_lang_Double_ == null)
                    cb_duration_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Duration_Ljava_lang_Double_);
                return cb_duration_Ljava_lang_Double_;
            }

            /// <summary>
            /// Same pattern as the distance setter: borrow the receiver and the Double, call
            /// Duration, and return the resulting builder.
            /// </summary>
            static IntPtr n_Duration_Ljava_lang_Double_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<Java.Lang.Double>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Duration(p0));
            }
#pragma warning restore 0169

            static Delegate cb_geometry_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetGeometry_Ljava_lang_String_Handler()
            {
                if (cb_geometry_Ljava_lang_String_ == null)
                    cb_geometry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Geometry_Ljava_lang_String_);
                return cb_geometry_Ljava_lang_String_;
            }

            /// <summary>
            /// String argument variant of the setter callback.
            /// </summary>
            static IntPtr n_Geometry_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Reads the Java string into a managed string without taking over the caller's
                // reference.
                string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Geometry(p0));
            }
#pragma warning restore 0169

            static Delegate cb_legs_Ljava_util_List_;
#pragma warning disable 0169
            static Delegate GetLegs_Ljava_util_List_Handler()
            {
                if (cb_legs_Ljava_util_List_ == null)
                    cb_legs_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Legs_Ljava_util_List_);
                return cb_legs_Ljava_util_List_;
            }

            /// <summary>
            /// List argument variant: the Java List of legs reaches managed code as an IList.
            /// </summary>
            static IntPtr n_Legs_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // FromJniHandle wraps the Java list with DoNotTransfer, so the resulting IList
                // reads through to the caller's Java list rather than owning it.
                IList<Com.Mapbox.Api.Directions.V5.Models.RouteLeg> p0 = Android.Runtime.JavaList<Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Legs(p0));
            }
#pragma warning restore 0169

            static Delegate cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_;
#pragma warning disable 0169
            static Delegate GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler()
            {
                if (cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_ == null)
                    cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_RouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_);
                return cb_routeOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_;
            }

            /// <summary>
            /// Unwraps a RouteOptions argument and forwards it to the managed setter.
            /// </summary>
            static IntPtr n_RouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The options argument is wrapped without ownership, like every other incoming
                // argument in these callbacks.
                Com.Mapbox.Api.Directions.V5.Models.RouteOptions p0 = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.RouteOptions>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.RouteOptions(p0));
            }
#pragma warning restore 0169

            static Delegate cb_voiceLanguage_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetVoiceLanguage_Ljava_lang_String_Handler()
            {
                if (cb_voiceLanguage_Ljava_lang_String_ == null)
                    cb_voiceLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_VoiceLanguage_Ljava_lang_String_);
                return cb_voiceLanguage_Ljava_lang_String_;
            }

            /// <summary>
            /// Same string-argument pattern as geometry, forwarding to VoiceLanguage.
            /// </summary>
            static IntPtr n_VoiceLanguage_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.VoiceLanguage(p0));
            }
#pragma warning restore 0169

            static Delegate cb_weight_Ljava_lang_Double_;
#pragma warning disable 0169
            static Delegate GetWeight_Ljava_lang_Double_Handler()
            {
                if (cb_weight_Ljava_lang_Double_ == null)
                    cb_weight_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Weight_Ljava_lang_Double_);
                return cb_weight_Ljava_lang_Double_;
            }

            /// <summary>
            /// Same boxed-Double pattern as distance, forwarding to Weight.
            /// </summary>
            static IntPtr n_Weight_Ljava_lang_Double_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<Java.Lang.Double>(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Weight(p0));
            }
#pragma warning restore 0169

            static Delegate cb_weightName_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetWeightName_Ljava_lang_String_Handler()
            {
                if (cb_weightName_Ljava_lang_String_ == null)
                    cb_weightName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_WeightName_Ljava_lang_String_);
                return cb_weightName_Ljava_lang_String_;
            }

            /// <summary>
            /// Same string-argument pattern, forwarding to WeightName.
            /// </summary>
            static IntPtr n_WeightName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.WeightName(p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached delegate for build(), created on first request.
            /// </summary>
            static Delegate cb_build;
#pragma warning disable 0169
            static Delegate GetBuildHandler()
            {
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Build);
                return cb_build;
            }

            /// <summary>
            /// Runs when Java calls build() on a managed builder; the route it returns goes back to
            /// Java as a local reference.
            /// </summary>
            static IntPtr n_Build(IntPtr jnienv, IntPtr native__this)
            {
                return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build());
            }
#pragma warning restore 0169

            /// <summary>
            /// Wraps an existing Java builder; BuilderInvoker reaches this constructor through its
            /// own.
            /// </summary>
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/constructor[@name='DirectionsRoute.Builder' and count(parameter)=0]"
            [Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when the Java side already made the object and is only activating
                // this managed peer.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    // Uses the Builder's own table, so the new Java object is of the nested
                    // builder class or of the subclass named by GetType().
                    var __id = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                    // Attaches the new reference to this wrapper before the Java constructor runs,
                    // so callbacks during construction can find it.
                    SetHandle(__id.Handle, JniHandleOwnership.TransferLocalRef);
                    // Completes creation by running the no-argument Java builder constructor.
                    _members.InstanceMethods.FinishCreateInstance("()V", this, null);
                }
                finally
                {
                }
            }

            /// <summary>
            /// The Builder's lookup table, keyed by the nested Java class name, which uses '$' to
            /// separate the outer and inner class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/mapbox/api/directions/v5/models/DirectionsRoute$Builder", typeof(DirectionsRoute.Builder));

            /// <summary>
            /// Raw JNI class handle for the nested builder class.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Makes instance calls made through the base resolve against the builder class, not
            /// DirectionsRoute.
            /// </summary>
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Threshold class and type for the builder level of the hierarchy, used in the same
            /// way as on the outer class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }
        }

        /// <summary>
        /// Concrete builder used to wrap Java builder objects that have no managed subclass, for
        /// example the ones returned by InvokeBuilder or by Java code. It forwards every abstract
        /// member to the Java object.
        /// </summary>
        [global::Android.Runtime.Register("com/mapbox/api/directions/v5/models/DirectionsRoute$Builder", DoNotGenerateAcw = true)]
        internal class BuilderInvoker : DirectionsRoute.Builder
        {
            // Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']"
            internal static readonly JniPeerMembers _members = new JniPeerMembers("com/mapbox/api/directions/v5/models/DirectionsRoute$Builder", typeof(BuilderInvoker));

            /// <summary>
            /// The only way to make an invoker is around an existing handle; no new Java object is
            /// created here.
            /// </summary>
            public BuilderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
            {
            }

            /// <summary>
            /// The invoker's own table (a plain JniPeerMembers) hides the inherited Builder one,
            /// and it is the table used by every forwarding call below.
            /// </summary>
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Reports the invoker as the managed type at this level.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='build' and count(parameter)=0]"
            [Register("build", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute;", "GetBuildHandler")]
            public unsafe override DirectionsRoute Build()
            {
                // Key for build(): no arguments, returns the route class.
                const string __id = "build.()Lcom/mapbox/api/directions/v5/models/DirectionsRoute;";
                try
                {
                    // Goes through InvokeAbstractObjectMethod, which dispatches on the Java
                    // object's real class, since Builder declares these methods abstract.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    // The route is wrapped with ownership of the returned local reference.
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
            [Register("distance", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetDistance_Ljava_lang_Double_Handler")]
            public unsafe override DirectionsRoute.Builder Distance(Java.Lang.Double p0)
            {
                // Key for the distance setter: one java.lang.Double argument, returning a builder.
                const string __id = "distance.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null Double is sent as a zero handle, that is, Java null. Otherwise the
                    // existing wrapper's handle is borrowed and not copied or released.
                    __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    // Calls the setter on the Java builder this invoker wraps.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    // Java may return the same builder or a different one; either way the result
                    // is wrapped with ownership of its new local reference.
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
            [Register("duration", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetDuration_Ljava_lang_Double_Handler")]
            public unsafe override DirectionsRoute.Builder Duration(Java.Lang.Double p0)
            {
                // Key for the duration setter; the argument and return handling match Distance.
                const string __id = "duration.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='geometry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register("geometry", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetGeometry_Ljava_lang_String_Handler")]
            public unsafe override DirectionsRoute.Builder Geometry(string p0)
            {
                // Key for the geometry setter: one java.lang.String argument, returning a builder.
                const string __id = "geometry.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                // A managed string has no Java handle of its own, so a temporary Java string is
                // created here and freed in the finally block.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases the temporary string whether or not the Java call succeeded.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='legs' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.RouteLeg&gt;']]"
            [Register("legs", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetLegs_Ljava_util_List_Handler")]
            public unsafe override DirectionsRoute.Builder Legs(IList<RouteLeg> p0)
            {
                // Key for the legs setter: a java.util.List argument, returning a builder.
                const string __id = "legs.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                // Converts the managed list into a Java List local reference that is owned here
                // for the length of the call.
                IntPtr native_p0 = Android.Runtime.JavaList<Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deletes the list reference after the call, including when the call throws.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='routeOptions' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.RouteOptions']]"
            [Register("routeOptions", "(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetRouteOptions_Lcom_mapbox_api_directions_v5_models_RouteOptions_Handler")]
            public unsafe override DirectionsRoute.Builder RouteOptions(RouteOptions p0)
            {
                // Key for the routeOptions setter: a RouteOptions argument, returning a builder.
                const string __id = "routeOptions.(Lcom/mapbox/api/directions/v5/models/RouteOptions;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // Same null-to-zero handling as the Double setters, borrowing the options
                    // wrapper's handle.
                    __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='voiceLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register("voiceLanguage", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetVoiceLanguage_Ljava_lang_String_Handler")]
            public unsafe override DirectionsRoute.Builder VoiceLanguage(string p0)
            {
                // Key for the voiceLanguage setter, which handles its string argument like
                // geometry does.
                const string __id = "voiceLanguage.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Frees the temporary Java string created for the voice language.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='weight' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
            [Register("weight", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetWeight_Ljava_lang_Double_Handler")]
            public unsafe override DirectionsRoute.Builder Weight(Java.Lang.Double p0)
            {
                // Key for the weight setter; a null Double becomes Java null, as in distance.
                const string __id = "weight.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='DirectionsRoute.Builder']/method[@name='weightName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register("weightName", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetWeightName_Ljava_lang_String_Handler")]
            public unsafe override DirectionsRoute.Builder WeightName(string p0)
            {
                // Key for the weightName setter, which creates a temporary string like the other
                // string setters.
                const string __id = "weightName.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases the weight name string reference in every case.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }
    }
}
