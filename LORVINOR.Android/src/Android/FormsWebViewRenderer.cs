/*
 * JavaScript bridge and chrome client for a FormsWebViewRenderer. Both hold the renderer only by
 * weak reference, so neither keeps it alive. The bridge forwards strings sent by page script to
 * the renderer's element.
 */
using System;
using Android.Webkit;
using LORVINOR.Forms;
using Xamarin.Forms.Platform.Android;

namespace LORVINOR.Android
{
	public class FormsWebViewBridge : Java.Lang.Object
	{
		private readonly WeakReference<FormsWebViewRenderer> Reference;

		public FormsWebViewBridge(FormsWebViewRenderer renderer)
		{
			Reference = new WeakReference<FormsWebViewRenderer>(renderer);
		}

		/// <summary>
		/// Exposed to page script as invokeAction. Calls are dropped once the renderer has been
		/// collected or has no element.
		/// </summary>
		[JavascriptInterface]
		[Java.Interop.Export("invokeAction")]
		public void InvokeAction(string data)
		{
			if (Reference == null || !Reference.TryGetTarget(out var renderer))
				return;
			if (renderer.Element == null)
				return;
			renderer.Element.HandleScriptReceived(data);
		}
	}

	public class FormsWebViewChromeClient : WebChromeClient
	{
		private readonly WeakReference<FormsWebViewRenderer> Reference;
		public FormsWebViewChromeClient(FormsWebViewRenderer renderer)
		{
			Reference = new WeakReference<FormsWebViewRenderer>(renderer);
		}
	}
	
}
