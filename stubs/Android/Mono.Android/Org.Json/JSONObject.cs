// Stand-in for Org.Json.JSONObject (Mono.Android.dll): a JSON object read by name; Opt* give null (or an empty
// string) for a missing name, as Android's does.
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public JSONObject Put (string name, Java.Lang.Object value)
		{
			values [name] = value;
			return this;
		}

		public JSONObject Put (string name, string value)
		{
			values [name] = value;
			return this;
		}

		public JSONObject OptJSONObject (string name)
		{
			return values.TryGetValue (name, out var value) ? value as JSONObject : null;
		}

		public string OptString (string name)
		{
			return values.TryGetValue (name, out var value) && value != null ? value.ToString () : string.Empty;
		}

		public override string ToString ()
		{
			var parts = new List<string> ();
			foreach (var pair in values)
				parts.Add ("\"" + pair.Key + "\":" + (pair.Value is JSONObject ? pair.Value.ToString () : "\"" + pair.Value + "\""));
			return "{" + string.Join (",", parts) + "}";
		}
	}
}
