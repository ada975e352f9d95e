// Stand-in for Android.OS SystemClock, Environment, IBinder, IParcelable, ParcelFileDescriptor and ParcelFileMode
// (Mono.Android.dll). The clock counts from the start of this process; a file descriptor opens the file on this machine.
using System;
using Android.Runtime;

namespace Android.OS
{
	public static class SystemClock
	{
		static readonly System.Diagnostics.Stopwatch sinceStart = System.Diagnostics.Stopwatch.StartNew ();

		public static long ElapsedRealtime ()
		{
			return sinceStart.ElapsedMilliseconds;
		}
	}

	public static class Environment
	{
		public const string DirectoryPictures = "Pictures";
	}

	[Register ("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
	public interface IBinder : IJavaObject
	{
	}

	[Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
	public interface IParcelable : IJavaObject
	{
	}

	[Flags]
	public enum ParcelFileMode
	{
		ReadOnly = 268435456,
	}

	[Register ("android/os/ParcelFileDescriptor", DoNotGenerateAcw = true)]
	public class ParcelFileDescriptor : Java.Lang.Object
	{
		ParcelFileDescriptor (System.IO.FileStream stream)
		{
			Stream = stream;
		}

		internal System.IO.FileStream Stream { get; }

		public static ParcelFileDescriptor Open (Java.IO.File file, ParcelFileMode mode)
		{
			return new ParcelFileDescriptor (System.IO.File.OpenRead (file.Path));
		}
	}
}
