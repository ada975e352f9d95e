/*
 * Declares the managed view of a Java Retrofit service interface with one method that builds a
 * retrofit2 Call from seven string arguments; the Register attribute names the invoker type that
 * forwards calls on a Java instance.
 */
using Android.Runtime;
using System;

namespace Com.Mapbox.Api.Matrix.V1
{
    [Register("com/mapbox/api/matrix/v1/MatrixService", "", "Com.Mapbox.Api.Matrix.V1.IMatrixServiceInvoker")]
    public interface IMatrixService : global::Android.Runtime.IJavaObject, global::System.IDisposable
    {
        [Register("getCall", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetCall_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Mapbox.Api.Matrix.V1.IMatrixServiceInvoker, Naxam.MapboxSdkServices.Droid")]
        global::Square.Retrofit2.ICall GetCall(string p0, string p1, string p2, string p3, string p4, string p5, string p6);
    }
}
