/*
 * Declares the managed view of a Java Retrofit service interface whose single method turns five
 * string arguments into a retrofit2 Call; calls on Java instances go through the invoker type
 * named in Register.
 */
using Android.Runtime;
using System;

namespace Com.Mapbox.Api.Speech.V1
{
    [Register("com/mapbox/api/speech/v1/SpeechService", "", "Com.Mapbox.Api.Speech.V1.ISpeechServiceInvoker")]
    public interface ISpeechService : global::Android.Runtime.IJavaObject, global::System.IDisposable
    {
        [Register("getCall", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Mapbox.Api.Speech.V1.ISpeechServiceInvoker, Naxam.MapboxSdkServices.Droid")]
        global::Square.Retrofit2.ICall GetCall(string p0, string p1, string p2, string p3, string p4);
    }
}
