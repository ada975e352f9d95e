// Stand-in for Java.Lang.Object (Mono.Android.dll): the base of every managed type that stands for a Java object.
// There is no Java VM on this machine: an object made here is a plain managed object with no Java peer (its
// Handle stays zero), and wrapping a Java handle gives null for a null handle and throws NotSupportedException
// otherwise (the bindings run on a phone only).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		public Object ()
		{
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference {
			get { return new JniObjectReference (Handle); }
		}

		public virtual JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected virtual Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			throw new NotSupportedException ($"No Java VM here: a Java object can't be wrapped as {typeof (T)}; that runs on an Android device only.");
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		// A boxed Java number read as a double (as an animator's value is).
		public static explicit operator double (Java.Lang.Object value)
		{
			if (value is Java.Lang.Double d)
				return d.DoubleValue ();
			if (value is Java.Lang.Float f)
				return f.FloatValue ();
			if (value is Java.Lang.Integer i)
				return i.IntValue ();
			throw new InvalidCastException ();
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			Handle = IntPtr.Zero;
		}
	}
}
