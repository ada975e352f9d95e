// Stand-in for the Branch.io Xamarin SDK on Android (BranchXamarinSDK). No Branch server here: Init starts a session
// that opened no link (the session callback gets empty link data) and events are kept by nobody.
using System;
using System.Collections.Generic;
using Android.Content;

namespace BranchXamarinSDK
{
	public class BranchError
	{
		public string ErrorMessage { get; set; }
		public int ErrorCode { get; set; }
	}

	public class BranchUniversalObject
	{
		public string title { get; set; }
	}

	public class BranchLinkProperties
	{
		public Dictionary<string, string> controlParams { get; set; } = new Dictionary<string, string> ();
	}

	public class BranchEvent
	{
		public BranchEvent (string eventName)
		{
			EventName = eventName;
		}

		public string EventName { get; }
	}

	public interface IBranchBUOSessionInterface
	{
		void InitSessionComplete (BranchUniversalObject buo, BranchLinkProperties blp);
		void SessionRequestError (BranchError error);
	}

	public class Branch
	{
		public static bool Debug { get; set; }

		public void SendEvent (BranchEvent branchEvent)
		{
		}
	}

	public static class BranchAndroid
	{
		static readonly Branch instance = new Branch ();

		public static void Init (Context context, string branchKey, IBranchBUOSessionInterface callback)
		{
			callback?.InitSessionComplete (new BranchUniversalObject (), new BranchLinkProperties ());
		}

		public static void GetAutoInstance (Context context)
		{
		}

		public static object getInstance ()
		{
			return instance;
		}
	}
}
