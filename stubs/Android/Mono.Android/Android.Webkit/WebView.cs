// Stand-in for Android.Webkit WebView, WebSettings, WebViewClient, WebChromeClient, IValueCallback and
// JavascriptInterfaceAttribute (Mono.Android.dll). No browser engine here: a web view keeps its settings, the
// JavaScript objects given to it and the URL asked for; it loads and runs nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
	/// <summary>
	/// SetWebChromeClient and SetWebViewClient drop the client here, so no client method is ever
	/// called.
	/// </summary>
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}

	public enum MixedContentHandling
	{
		AlwaysAllow = 0,
		NeverAllow = 1,
	}

	[Register ("android/webkit/ValueCallback", "", "Android.Webkit.IValueCallbackInvoker")]
	public interface IValueCallback : IJavaObject
	{
	}

	[Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
	public class WebSettings : Java.Lang.Object
	{
		public bool DomStorageEnabled { get; set; }
		public bool JavaScriptEnabled { get; set; }
		public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
		public MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url)
		{
			return false;
		}
	}

	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
	public class WebChromeClient : Java.Lang.Object
	{
	}

	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : Android.Widget.AbsoluteLayout
	{
		readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object> ();

		public WebView (Context context) : base (context)
		{
		}

		public WebSettings Settings { get; } = new WebSettings ();
		public string Url { get; private set; }

		public void AddJavascriptInterface (Java.Lang.Object obj, string interfaceName)
		{
			javascriptInterfaces [interfaceName] = obj;
		}

		/// <summary>
		/// The callback is never called here; on Android it receives the script's result.
		/// </summary>
		public void EvaluateJavascript (string script, IValueCallback resultCallback)
		{
		}

		public virtual void LoadUrl (string url)
		{
			Url = url;
		}

		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Url = baseUrl;
		}

		public virtual void SetWebChromeClient (WebChromeClient client)
		{
		}

		public virtual void SetWebViewClient (WebViewClient client)
		{
		}
	}
}
