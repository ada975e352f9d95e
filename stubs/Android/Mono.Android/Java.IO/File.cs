// Stand-in for Java.IO.File (Mono.Android.dll): a path on the device's file system, here on this machine's.
using System;
using Android.Runtime;

namespace Java.IO
{
	/// <summary>
	/// On failure Mkdirs throws, through Directory.CreateDirectory, where Java returns false.
	/// </summary>
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object, ISerializable
	{
		public File (string pathname)
		{
			Path = pathname;
		}

		public File (string parent, string child)
		{
			Path = System.IO.Path.Combine (parent ?? string.Empty, child);
		}

		public File (File parent, string child) : this (parent?.Path, child)
		{
		}

		public string Path { get; }

		public string AbsolutePath {
			get { return System.IO.Path.GetFullPath (Path); }
		}

		public bool Exists ()
		{
			return System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		}

		public bool Mkdirs ()
		{
			if (Exists ())
				return false;
			System.IO.Directory.CreateDirectory (Path);
			return true;
		}
	}
}
