// Stand-in for Java.Interop.ExportAttribute (Mono.Android.Export.dll, kept in this Mono.Android stand-in): makes a
// managed method callable from Java by name; here it is only metadata.
using System;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute ()
		{
		}

		public ExportAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
