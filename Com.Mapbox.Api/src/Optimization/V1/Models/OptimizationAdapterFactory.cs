/*
 * Exposes the abstract Java OptimizationAdapterFactory to C# in both directions. Managed code
 * calls the static Create to get a factory from Java, or the two-argument Create on an instance.
 * Java objects with no managed subclass are wrapped in OptimizationAdapterFactoryInvoker, whose
 * Create calls back into Java. When a managed subclass overrides Create, Java reaches it through
 * the delegate from GetCreate_..._Handler, which routes to n_Create_...; that method unwraps the
 * handles, calls the override and turns the result back into a JNI handle.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using GoogleGson;
using GoogleGson.Reflect;

namespace Com.Mapbox.Api.Optimization.V1.Models
{
    [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/OptimizationAdapterFactory", DoNotGenerateAcw=true)]
    public abstract partial class OptimizationAdapterFactory : global::Java.Lang.Object, global::GoogleGson.ITypeAdapterFactory
    {
        /// <summary>
        /// Cached marshalling delegate for the Java-to-managed create callback; it stays null until
        /// the handler method is first asked for it.
        /// </summary>
        static global::System.Delegate cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_;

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
        /// Used when wrapping an existing Java instance, including by the Invoker subclass below.
        /// </summary>
        protected OptimizationAdapterFactory (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationAdapterFactory']/constructor[@name='OptimizationAdapterFactory' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe OptimizationAdapterFactory ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Java construction is skipped when the Java side already created this object and is
            // only attaching the managed peer.
            if (PeerReference.IsValid)
                return;

            // The runtime type, not OptimizationAdapterFactory, is passed so that a managed
            // subclass is created as its matching Java class.
            var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationAdapterFactory']/method[@name='create' and count(parameter)=0]"
        [global::Android.Runtime.Register ("create", "()Lcom/google/gson/TypeAdapterFactory;", "")]
        public static unsafe global::GoogleGson.ITypeAdapterFactory Create ()
        {
            const string __id = "create.()Lcom/google/gson/TypeAdapterFactory;";
            try {
                // Calls the Java static create() with no arguments and wraps the result as
                // ITypeAdapterFactory, taking over the returned local reference.
                return global::Java.Lang.Object.GetObject<global::GoogleGson.ITypeAdapterFactory> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// The third Register argument names the handler below, which the runtime uses to connect
        /// Java calls of create to overrides of this abstract method in managed subclasses.
        /// </summary>
        [global::Android.Runtime.Register ("create", "(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;", "GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler")]
        public abstract global::GoogleGson.TypeAdapter Create (global::GoogleGson.Gson p0, global::GoogleGson.Reflect.TypeToken p1);

        static Delegate GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler ()
        {
            // The delegate is built when the field is still null and reused on later requests;
            // JNINativeWrapper wraps n_Create_... so it can be handed to Java as the native
            // implementation.
            if (cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ == null)
                cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_);
            return cb_create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_;
        }

        static IntPtr n_Create_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // All incoming handles belong to the Java caller, so DoNotTransfer wraps them without
            // taking ownership.
            global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationAdapterFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationAdapterFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::GoogleGson.Gson p0 = global::Java.Lang.Object.GetObject<global::GoogleGson.Gson> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::GoogleGson.Reflect.TypeToken p1 = global::Java.Lang.Object.GetObject<global::GoogleGson.Reflect.TypeToken> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::GoogleGson.TypeAdapter __ret = __this.Create (p0, p1);
            // Returns a new local reference to the adapter for Java to receive; a null adapter
            // becomes a zero handle.
            return JNIEnv.ToLocalJniHandle (__ret);
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/optimization/v1/models/OptimizationAdapterFactory", typeof (OptimizationAdapterFactory));
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationAdapterFactory']"
    [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/OptimizationAdapterFactory", DoNotGenerateAcw=true)]
    internal partial class OptimizationAdapterFactoryInvoker : global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationAdapterFactory {

        /// <summary>
        /// The runtime calls this to wrap a Java object whose concrete class has no managed type of
        /// its own.
        /// </summary>
        public OptimizationAdapterFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='OptimizationAdapterFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='com.google.gson.Gson'] and parameter[2][@type='com.google.gson.reflect.TypeToken']]"
        [global::Android.Runtime.Register ("create", "(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;", "GetCreate_Lcom_google_gson_Gson_Lcom_google_gson_reflect_TypeToken_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public override unsafe global::GoogleGson.TypeAdapter Create (global::GoogleGson.Gson p0, global::GoogleGson.Reflect.TypeToken p1)
        {
            const string __id = "create.(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;";
            // Marshalling matches the base class's Create: nulls become zero handles, the call
            // dispatches on the Java object, and the wrapper takes over the returned local
            // reference.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Plain JniPeerMembers keyed to the Invoker type, so method lookups resolve on the Java
        /// abstract class while the managed peer type is the Invoker.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/optimization/v1/models/OptimizationAdapterFactory", typeof (OptimizationAdapterFactoryInvoker));
    }
}
