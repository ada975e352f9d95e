/*
 * Lets C# read, build and serialize optimization responses held as Java objects.
 * OptimizationResponse exposes a code string and a list of DirectionsRoute trips. A response is
 * made by getting a Builder from the static InvokeBuilder or from ToBuilder, setting values with
 * the chained Code and Trips calls, then calling Build. Each abstract member has a handler and an
 * n_ method that let Java call a managed override, converting strings and lists across JNI, while
 * BuilderInvoker forwards managed calls on a plain Java builder to its Java methods. TypeAdapter
 * asks Java for a Gson TypeAdapter given a Gson instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.IO;
using Com.Mapbox.Api.Directions.V5.Models;

namespace Com.Mapbox.Api.Optimization.V1.Models
{
    [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/OptimizationResponse", DoNotGenerateAcw=true)]
    public abstract partial class OptimizationResponse : global::Java.Lang.Object, global::Java.IO.ISerializable
    {
        /// <summary>
        /// Cached delegates for the three Java-to-managed callbacks, each filled on first request
        /// by its Get...Handler method.
        /// </summary>
        static global::System.Delegate cb_code;
        static global::System.Delegate cb_toBuilder;
        static global::System.Delegate cb_trips;

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class handle and the managed type that
        /// this binding is keyed to.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java response object; transfer decides who owns the passed reference.
        /// </summary>
        protected OptimizationResponse (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse']/constructor[@name='OptimizationResponse' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe OptimizationResponse ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A valid reference means Java already created the object and is activating this peer,
            // so no new Java instance is made.
            if (PeerReference.IsValid)
                return;

            // The Java object is created in three steps: start creation for the actual runtime
            // type, adopt the returned local reference as this peer's handle, then let
            // FinishCreateInstance complete the construction.
            var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// Abstract accessor for the Java code() value; the handler name in Register ties Java
        /// calls of code() to a managed override through GetCodeHandler and n_Code.
        /// </summary>
        [global::Android.Runtime.Register ("code", "()Ljava/lang/String;", "GetCodeHandler")]
        public abstract string Code ();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse']/method[@name='builder' and count(parameter)=0]"
        [global::Android.Runtime.Register ("builder", "()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "")]
        public static unsafe global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder InvokeBuilder ()
        {
            const string __id = "builder.()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;";
            try {
                // Calls the static Java builder() and wraps the new builder, which takes over the
                // returned local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        static Delegate GetCodeHandler ()
        {
            // The delegate is built only while the field is still null, so later requests reuse
            // the same wrapper.
            if (cb_code == null)
                cb_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Code);
            return cb_code;
        }

        static IntPtr n_Code (IntPtr jnienv, IntPtr native__this)
        {
            // The Java caller keeps ownership of its own reference, hence DoNotTransfer.
            global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed string returned by the override is turned into a new Java string whose
            // local reference goes back to the Java caller.
            return JNIEnv.NewString (__this.Code ());
        }

        /// <summary>
        /// Returns a builder for this response; Java reaches managed overrides through
        /// GetToBuilderHandler and n_ToBuilder.
        /// </summary>
        [global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "GetToBuilderHandler")]
        public abstract global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder ToBuilder ();

        static Delegate GetToBuilderHandler ()
        {
            if (cb_toBuilder == null)
                cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
            return cb_toBuilder;
        }

        static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the builder that the override
            // returned.
            return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
        }

        /// <summary>
        /// The trips list is an IList of DirectionsRoute on the managed side and a java.util.List
        /// on the Java side; n_Trips converts between the two.
        /// </summary>
        [global::Android.Runtime.Register ("trips", "()Ljava/util/List;", "GetTripsHandler")]
        public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> Trips ();

        static Delegate GetTripsHandler ()
        {
            if (cb_trips == null)
                cb_trips = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Trips);
            return cb_trips;
        }

        static IntPtr n_Trips (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList.ToLocalJniHandle turns the managed list into a local reference to a Java
            // List for the caller.
            return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.ToLocalJniHandle (__this.Trips ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
        [global::Android.Runtime.Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
        public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
        {
            const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
            try {
                // One argument slot holds the Gson handle, with null sent as a zero handle; the
                // static call's result is wrapped as a TypeAdapter that takes over its local
                // reference.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// XAPeerMembers keyed to the Java class name supplies the static and instance method
        /// lookups used by every Java call in this class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/optimization/v1/models/OptimizationResponse", typeof (OptimizationResponse));

        // Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse.Builder']"
        [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/OptimizationResponse$Builder", DoNotGenerateAcw=true)]
        public abstract partial class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// One cached callback delegate for each abstract Builder method: build, code(String)
            /// and trips(List).
            /// </summary>
            static global::System.Delegate cb_build;
            static global::System.Delegate cb_code_Ljava_lang_String_;
            static global::System.Delegate cb_trips_Ljava_util_List_;

            internal static IntPtr class_ref {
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
            /// Wraps an existing Java builder, as BuilderInvoker does for builders that come back
            /// from Java.
            /// </summary>
            protected Builder (IntPtr javaReference, JniHandleOwnership transfer)
                : base (javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse.Builder']/constructor[@name='OptimizationResponse.Builder' and count(parameter)=0]"
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public unsafe Builder ()
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Construction is skipped when the Java side is activating this peer for an object
                // it already created.
                if (PeerReference.IsValid)
                    return;

                var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

            /// <summary>
            /// Finishes the chain by returning an OptimizationResponse; Java calls reach managed
            /// overrides through GetBuildHandler and n_Build.
            /// </summary>
            [global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse;", "GetBuildHandler")]
            public abstract global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse Build ();

            static Delegate GetBuildHandler ()
            {
                // Same lazy pattern as the other handlers: the delegate is made when first
                // requested and kept in cb_build.
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
                return cb_build;
            }

            static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The response returned by the override goes back to Java as a new local
                // reference.
                return JNIEnv.ToLocalJniHandle (__this.Build ());
            }

            /// <summary>
            /// Setter for the code string; it returns a Builder so calls can be chained, for
            /// example InvokeBuilder().Code(c).Trips(t).Build().
            /// </summary>
            [global::Android.Runtime.Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
            public abstract global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder Code (string p0);

            static Delegate GetCode_Ljava_lang_String_Handler ()
            {
                if (cb_code_Ljava_lang_String_ == null)
                    cb_code_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Code_Ljava_lang_String_);
                return cb_code_Ljava_lang_String_;
            }

            static IntPtr n_Code_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The Java string argument is read into a managed string without taking its
                // reference, since Java still owns it.
                string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Code (p0));
            }

            /// <summary>
            /// Setter for the trips list; the managed IList is turned into a java.util.List when
            /// the call goes to Java.
            /// </summary>
            [global::Android.Runtime.Register ("trips", "(Ljava/util/List;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "GetTrips_Ljava_util_List_Handler")]
            public abstract global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder Trips (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0);

            static Delegate GetTrips_Ljava_util_List_Handler ()
            {
                if (cb_trips_Ljava_util_List_ == null)
                    cb_trips_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Trips_Ljava_util_List_);
                return cb_trips_Ljava_util_List_;
            }

            static IntPtr n_Trips_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // FromJniHandle wraps the incoming Java List as a managed IList using
                // DoNotTransfer, which leaves the reference with the Java caller.
                global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Trips (p0));
            }

            static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/optimization/v1/models/OptimizationResponse$Builder", typeof (Builder));
        }

        [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/OptimizationResponse$Builder", DoNotGenerateAcw=true)]
        internal partial class BuilderInvoker : global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder {

            /// <summary>
            /// The runtime uses this class for Java builder objects that have no managed subclass;
            /// each override below forwards to the matching Java method.
            /// </summary>
            public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse.Builder']/method[@name='build' and count(parameter)=0]"
            [global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse;", "GetBuildHandler")]
            public override unsafe global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse Build ()
            {
                const string __id = "build.()Lcom/mapbox/api/optimization/v1/models/OptimizationResponse;";
                // With no arguments, null is passed as the argument array; the Java result is
                // wrapped as an OptimizationResponse that owns its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse.Builder']/method[@name='code' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("code", "(Ljava/lang/String;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "GetCode_Ljava_lang_String_Handler")]
            public override unsafe global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder Code (string p0)
            {
                const string __id = "code.(Ljava/lang/String;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;";
                // The managed string becomes a local reference to a Java string, which must stay
                // alive for the call and is released in the finally block.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Runs even if the call throws, so a failing call does not leave this local
                    // reference behind.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationResponse.Builder']/method[@name='trips' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.DirectionsRoute&gt;']]"
            [global::Android.Runtime.Register ("trips", "(Ljava/util/List;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;", "GetTrips_Ljava_util_List_Handler")]
            public override unsafe global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder Trips (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute> p0)
            {
                const string __id = "trips.(Ljava/util/List;)Lcom/mapbox/api/optimization/v1/models/OptimizationResponse$Builder;";
                // The managed list becomes a local reference to a Java List before the call; the
                // finally block releases it whether or not the call succeeds.
                IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.DirectionsRoute>.ToLocalJniHandle (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationResponse.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Plain JniPeerMembers keyed to BuilderInvoker, so the abstract-method lookups resolve
            /// on the Java Builder class.
            /// </summary>
            static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/optimization/v1/models/OptimizationResponse$Builder", typeof (BuilderInvoker));
        }
    }
}
