/*
 * Presents a Java-side leg step object to .NET by forwarding each accessor across JNI to the
 * underlying Java instance. Each override follows one pattern: look up the Java method by its
 * name-plus-signature key, call it virtually on this object's handle, then convert the returned
 * local reference (a string, a list, a builder or a raw double) into its managed form. The static
 * _members table binds the Java class to this type and supplies the method lookups, so every call
 * depends on it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	[Register ("com/mapbox/api/directions/v5/models/LegStep", DoNotGenerateAcw=true)]
	internal class LegStepInvoker : LegStep
	{
		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer decides
		/// whether this wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		public LegStepInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker type, not LegStep, so the base class can tell when a call has to be
		/// dispatched through JNI.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("bannerInstructions", "()Ljava/util/List;", "GetBannerInstructionsHandler")]
		public override unsafe IList<BannerInstructions> BannerInstructions()
		{
			// The Java method returns a java.util.List; JavaList wraps it as an IList of managed
			// wrappers. TransferLocalRef hands the returned local reference to that wrapper, so it
			// is not deleted here.
			return Android.Runtime.JavaList<BannerInstructions>.FromJniHandle(_members.InstanceMethods.InvokeAbstractObjectMethod("bannerInstructions.()Ljava/util/List;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("destinations", "()Ljava/lang/String;", "GetDestinationsHandler")]
		public override unsafe String Destinations()
		{
			// GetString copies the Java string into a .NET string and, because of
			// TransferLocalRef, releases the local reference; a null Java result gives a null
			// string.
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("destinations.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("distance", "()D", "GetDistanceHandler")]
		public override unsafe Double Distance()
		{
			// Primitive double results come back by value, so there is no reference to convert or
			// release.
			return _members.InstanceMethods.InvokeAbstractDoubleMethod("distance.()D", (Java.Interop.IJavaPeerable) this, null);
		}

		[Register ("drivingSide", "()Ljava/lang/String;", "GetDrivingSideHandler")]
		public override unsafe String DrivingSide()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("drivingSide.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("duration", "()D", "GetDurationHandler")]
		public override unsafe Double Duration()
		{
			return _members.InstanceMethods.InvokeAbstractDoubleMethod("duration.()D", (Java.Interop.IJavaPeerable) this, null);
		}

		[Register ("exits", "()Ljava/lang/String;", "GetExitsHandler")]
		public override unsafe String Exits()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("exits.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
		public override unsafe String Geometry()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("geometry.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("mode", "()Ljava/lang/String;", "GetModeHandler")]
		public override unsafe String Mode()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("mode.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("name", "()Ljava/lang/String;", "GetNameHandler")]
		public override unsafe String Name()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("name.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("pronunciation", "()Ljava/lang/String;", "GetPronunciationHandler")]
		public override unsafe String Pronunciation()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("pronunciation.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("ref", "()Ljava/lang/String;", "GetRefHandler")]
		public override unsafe String Ref()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("ref.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("rotaryName", "()Ljava/lang/String;", "GetRotaryNameHandler")]
		public override unsafe String RotaryName()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("rotaryName.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("rotaryPronunciation", "()Ljava/lang/String;", "GetRotaryPronunciationHandler")]
		public override unsafe String RotaryPronunciation()
		{
			return Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("rotaryPronunciation.()Ljava/lang/String;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", "GetToBuilderHandler")]
		public override unsafe LegStep.Builder ToBuilder()
		{
			// GetObject reuses an existing managed peer for the returned builder if there is one,
			// otherwise it creates a wrapper, and it owns the local reference afterwards.
			return Java.Lang.Object.GetObject<LegStep.Builder>(_members.InstanceMethods.InvokeAbstractObjectMethod("toBuilder.()Lcom/mapbox/api/directions/v5/models/LegStep$Builder;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("voiceInstructions", "()Ljava/util/List;", "GetVoiceInstructionsHandler")]
		public override unsafe IList<VoiceInstructions> VoiceInstructions()
		{
			return Android.Runtime.JavaList<VoiceInstructions>.FromJniHandle(_members.InstanceMethods.InvokeAbstractObjectMethod("voiceInstructions.()Ljava/util/List;", (Java.Interop.IJavaPeerable) this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("weight", "()D", "GetWeightHandler")]
		public override unsafe Double Weight()
		{
			return _members.InstanceMethods.InvokeAbstractDoubleMethod("weight.()D", (Java.Interop.IJavaPeerable) this, null);
		}

		/// <summary>
		/// Shadows the base table so that method lookups resolve against the Java LegStep class
		/// while the managed peer type is the invoker; the first use of each method key looks up
		/// and caches its JNI method ID.
		/// </summary>
		internal static new readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/mapbox/api/directions/v5/models/LegStep", typeof (LegStepInvoker));
	}
}
