/*
 * Lets C# code create a concrete Java TypeAdapterFactory subclass and ask it for Gson type
 * adapters. The parameterless constructor creates the Java object through the shared _members
 * table. Create forwards a Gson and a TypeToken to the Java create method and wraps the adapter it
 * returns. Every JNI lookup in this class goes through _members, which is keyed to the class's
 * Java name.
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
    [global::Android.Runtime.Register ("com/mapbox/api/optimization/v1/models/AutoValueGson_OptimizationAdapterFactory", DoNotGenerateAcw=true)]
    public sealed partial class AutoValueGson_OptimizationAdapterFactory : global::Com.Mapbox.Api.Optimization.V1.Models.OptimizationAdapterFactory
    {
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
        /// Wraps an existing Java object; transfer says whether this peer takes over the passed
        /// reference or leaves it with the caller.
        /// </summary>
        internal AutoValueGson_OptimizationAdapterFactory (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='AutoValueGson_OptimizationAdapterFactory']/constructor[@name='AutoValueGson_OptimizationAdapterFactory' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe AutoValueGson_OptimizationAdapterFactory ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A valid reference here means the Java side already built the object and is only
            // attaching this managed peer, so a second Java instance must not be created.
            if (PeerReference.IsValid)
                return;

            // Passing the runtime type lets a managed subclass be created as its own Java class;
            // SetHandle must adopt the returned local reference before FinishCreateInstance
            // completes the construction.
            var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.optimization.v1.models']/class[@name='AutoValueGson_OptimizationAdapterFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='com.google.gson.Gson'] and parameter[2][@type='com.google.gson.reflect.TypeToken']]"
        [global::Android.Runtime.Register ("create", "(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;", "", IgnoreGenericError=true)]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public override unsafe global::GoogleGson.TypeAdapter Create (global::GoogleGson.Gson p0, global::GoogleGson.Reflect.TypeToken p1)
        {
            const string __id = "create.(Lcom/google/gson/Gson;Lcom/google/gson/reflect/TypeToken;)Lcom/google/gson/TypeAdapter;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null argument is sent as a zero handle, which JNI treats as Java null.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // TransferLocalRef hands the local reference returned by the call to the wrapper; a
            // zero handle comes back as null.
            return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/optimization/v1/models/AutoValueGson_OptimizationAdapterFactory", typeof (AutoValueGson_OptimizationAdapterFactory));
    }
}
