/*
 * Wraps any Java object that implements the SpeechService interface, so C# can call its getCall
 * method and get back a Retrofit ICall. The constructor first checks the handle against the
 * interface class, then keeps a global reference to the object's own class. That reference serves
 * both as ThresholdClass and as the class on which the getCall method ID is looked up, and Dispose
 * releases it. The handler and n_GetCall_... carry Java calls of getCall into a managed
 * implementation, turning the five string arguments into managed strings.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Square.Retrofit2;

namespace Com.Mapbox.Api.Speech.V1
{
    [global::Android.Runtime.Register("com/mapbox/api/speech/v1/SpeechService", DoNotGenerateAcw=true)]
    internal partial class ISpeechServiceInvoker : global::Java.Lang.Object, global::Com.Mapbox.Api.Speech.V1.ISpeechService
    {
        /// <summary>
        /// Cached marshalling delegate for Java calls of getCall, filled on first use of the
        /// handler method.
        /// </summary>
        static global::System.Delegate cb_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        /// <summary>
        /// Method ID of getCall on this object's class; it is looked up on the first GetCall and
        /// kept per instance, because class_ref is per instance.
        /// </summary>
        nint id_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;


        /// <summary>
        /// Handle of the SpeechService interface class itself, unlike class_ref, which is the
        /// concrete class of the wrapped object.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference owned by this invoker; it is set in the constructor and released in
        /// Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Hides the inherited GetObject so the result comes back typed as ISpeechService.
        /// </summary>
        public static new global::Com.Mapbox.Api.Speech.V1.ISpeechService GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Speech.V1.ISpeechService> (handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor takes the handle, so an object of the wrong type fails
        /// with an InvalidCastException naming its Java class and SpeechService before any wrapping
        /// happens.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.api.speech.v1.SpeechService"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Zeroing after the delete keeps a second Dispose from releasing the same global
            // reference twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ISpeechServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The local class reference is promoted to a global one so it stays valid beyond the
            // current JNI frame, and the local one is then freed.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate GetGetCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
            return cb_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        static IntPtr n_GetCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
        {
            // The handles belong to the Java caller, so each is read with DoNotTransfer and none
            // is released here.
            global::Com.Mapbox.Api.Speech.V1.ISpeechService __this = global::Java.Lang.Object.GetObject<Com.Mapbox.Api.Speech.V1.ISpeechService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetCall (p0, p1, p2, p3, p4));
        }

        public unsafe global::Square.Retrofit2.ICall GetCall (string p0, string p1, string p2, string p3, string p4)
        {
            // The lookup is made against class_ref, the wrapped object's own class, and only on
            // the first call.
            if (id_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getCall", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;");
            // Each string becomes a Java local reference that must stay alive until
            // CallObjectMethod returns; they are deleted only after the result has been wrapped.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewString (p4);
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (native_p3);
            __args [4] = new JValue (native_p4);
            // The returned ICall takes over the call's local reference through TransferLocalRef.
            global::Square.Retrofit2.ICall __ret = Java.Lang.Object.GetObject<Square.Retrofit2.ICall> (JNIEnv.CallObjectMethod  (Handle, id_getCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.DeleteLocalRef (native_p0);
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
            JNIEnv.DeleteLocalRef (native_p3);
            JNIEnv.DeleteLocalRef (native_p4);
            return __ret;
        }

        static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/speech/v1/SpeechService", typeof (ISpeechServiceInvoker));
    }
}
