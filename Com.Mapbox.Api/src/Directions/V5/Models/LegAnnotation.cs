using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']"
	[global::Android.Runtime.Register("com/mapbox/api/directions/v5/models/LegAnnotation", DoNotGenerateAcw=true)]
	#if NET
	public abstract class LegAnnotation : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject
	#else
	public abstract class LegAnnotation : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject
	#endif
	{

		protected LegAnnotation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='<init>' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LegAnnotation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// This is a static invoker, subclasses will not inherit
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder InvokeBuilder ()
		{
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_congestion;
#pragma warning disable 0169
		static Delegate GetCongestionHandler ()
		{
			if (cb_congestion == null)
				cb_congestion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Congestion);
			return cb_congestion;
		}

		static IntPtr n_Congestion (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Congestion ());
		}
#pragma warning restore 0169

		[Register ("congestion", "()Ljava/util/List;", "GetCongestionHandler")]
		public abstract global::System.Collections.Generic.IList<string>? Congestion ();

		static Delegate? cb_distance;
#pragma warning disable 0169
		static Delegate GetDistanceHandler ()
		{
			if (cb_distance == null)
				cb_distance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Distance);
			return cb_distance;
		}

		static IntPtr n_Distance (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<global::Java.Lang.Double>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Distance ());
		}
#pragma warning restore 0169

		[Register ("distance", "()Ljava/util/List;", "GetDistanceHandler")]
		public abstract global::System.Collections.Generic.IList<global::Java.Lang.Double>? Distance ();

		static Delegate? cb_duration;
#pragma warning disable 0169
		static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Duration);
			return cb_duration;
		}

		static IntPtr n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<global::Java.Lang.Double>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Duration ());
		}
#pragma warning restore 0169

		[Register ("duration", "()Ljava/util/List;", "GetDurationHandler")]
		public abstract global::System.Collections.Generic.IList<global::Java.Lang.Double>? Duration ();

		// This is a static invoker, subclasses will not inherit
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegAnnotation;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation FromJson (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/LegAnnotation;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_maxspeed;
#pragma warning disable 0169
		static Delegate GetMaxspeedHandler ()
		{
			if (cb_maxspeed == null)
				cb_maxspeed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Maxspeed);
			return cb_maxspeed;
		}

		static IntPtr n_Maxspeed (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Maxspeed ());
		}
#pragma warning restore 0169

		[Register ("maxspeed", "()Ljava/util/List;", "GetMaxspeedHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>? Maxspeed ();

		static Delegate? cb_speed;
#pragma warning disable 0169
		static Delegate GetSpeedHandler ()
		{
			if (cb_speed == null)
				cb_speed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Speed);
			return cb_speed;
		}

		static IntPtr n_Speed (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList<global::Java.Lang.Double>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Speed ());
		}
#pragma warning restore 0169

		[Register ("speed", "()Ljava/util/List;", "GetSpeedHandler")]
		public abstract global::System.Collections.Generic.IList<global::Java.Lang.Double>? Speed ();

		static Delegate? cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToBuilder ());
		}
#pragma warning restore 0169

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder ToBuilder ();

		// This is a static invoker, subclasses will not inherit
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter? TypeAdapter (global::GoogleGson.Gson? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", __args);
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/LegAnnotation", typeof (global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']"
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegAnnotation$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object
		{

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='<init>' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static Delegate? cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}
#pragma warning restore 0169

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation Build ();

			static Delegate? cb_congestion_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetCongestion_Ljava_util_List_Handler ()
			{
				if (cb_congestion_Ljava_util_List_ == null)
					cb_congestion_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Congestion_Ljava_util_List_);
				return cb_congestion_Ljava_util_List_;
			}

			static IntPtr n_Congestion_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IList<string>? p0 = JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Congestion (p0));
			}
#pragma warning restore 0169

			[Register ("congestion", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetCongestion_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Congestion (global::System.Collections.Generic.IList<string>? p0);

			static Delegate? cb_distance_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetDistance_Ljava_util_List_Handler ()
			{
				if (cb_distance_Ljava_util_List_ == null)
					cb_distance_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Distance_Ljava_util_List_);
				return cb_distance_Ljava_util_List_;
			}

			static IntPtr n_Distance_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0 = JavaList<global::Java.Lang.Double>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Distance (p0));
			}
#pragma warning restore 0169

			[Register ("distance", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetDistance_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Distance (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0);

			static Delegate? cb_duration_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetDuration_Ljava_util_List_Handler ()
			{
				if (cb_duration_Ljava_util_List_ == null)
					cb_duration_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Duration_Ljava_util_List_);
				return cb_duration_Ljava_util_List_;
			}

			static IntPtr n_Duration_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0 = JavaList<global::Java.Lang.Double>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Duration (p0));
			}
#pragma warning restore 0169

			[Register ("duration", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetDuration_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Duration (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0);

			static Delegate? cb_maxspeed_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetMaxspeed_Ljava_util_List_Handler ()
			{
				if (cb_maxspeed_Ljava_util_List_ == null)
					cb_maxspeed_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Maxspeed_Ljava_util_List_);
				return cb_maxspeed_Ljava_util_List_;
			}

			static IntPtr n_Maxspeed_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>? p0 = JavaList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Maxspeed (p0));
			}
#pragma warning restore 0169

			[Register ("maxspeed", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetMaxspeed_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Maxspeed (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>? p0);

			static Delegate? cb_speed_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetSpeed_Ljava_util_List_Handler ()
			{
				if (cb_speed_Ljava_util_List_ == null)
					cb_speed_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Speed_Ljava_util_List_);
				return cb_speed_Ljava_util_List_;
			}

			static IntPtr n_Speed_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0 = JavaList<global::Java.Lang.Double>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Speed (p0));
			}
#pragma warning restore 0169

			[Register ("speed", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetSpeed_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Speed (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0);

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/LegAnnotation$Builder", typeof (global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder));
		}

		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegAnnotation$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder {

			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation Build ()
			{
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/LegAnnotation;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='congestion' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
			[Register ("congestion", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetCongestion_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Congestion (global::System.Collections.Generic.IList<string>? p0)
			{
				const string __id = "congestion.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
				IntPtr native_p0 = JavaList<string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Double&gt;']]"
			[Register ("distance", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetDistance_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Distance (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0)
			{
				const string __id = "distance.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
				IntPtr native_p0 = JavaList<global::Java.Lang.Double>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Double&gt;']]"
			[Register ("duration", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetDuration_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Duration (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0)
			{
				const string __id = "duration.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
				IntPtr native_p0 = JavaList<global::Java.Lang.Double>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='maxspeed' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.MaxSpeed&gt;']]"
			[Register ("maxspeed", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetMaxspeed_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Maxspeed (global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>? p0)
			{
				const string __id = "maxspeed.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
				IntPtr native_p0 = JavaList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/class[@name='Builder']/method[@name='speed' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Double&gt;']]"
			[Register ("speed", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetSpeed_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder Speed (global::System.Collections.Generic.IList<global::Java.Lang.Double>? p0)
			{
				const string __id = "speed.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
				IntPtr native_p0 = JavaList<global::Java.Lang.Double>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/LegAnnotation$Builder", typeof (BuilderInvoker));
		}
	}

	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/LegAnnotation", DoNotGenerateAcw=true)]
	internal class LegAnnotationInvoker : global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation {

		public LegAnnotationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='congestion' and count(parameter)=0]"
		[Register ("congestion", "()Ljava/util/List;", "GetCongestionHandler")]
		public override unsafe global::System.Collections.Generic.IList<string>? Congestion ()
		{
			const string __id = "congestion.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='distance' and count(parameter)=0]"
		[Register ("distance", "()Ljava/util/List;", "GetDistanceHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Java.Lang.Double>? Distance ()
		{
			const string __id = "distance.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::Java.Lang.Double>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='duration' and count(parameter)=0]"
		[Register ("duration", "()Ljava/util/List;", "GetDurationHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Java.Lang.Double>? Duration ()
		{
			const string __id = "duration.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::Java.Lang.Double>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='maxspeed' and count(parameter)=0]"
		[Register ("maxspeed", "()Ljava/util/List;", "GetMaxspeedHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>? Maxspeed ()
		{
			const string __id = "maxspeed.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.MaxSpeed>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='speed' and count(parameter)=0]"
		[Register ("speed", "()Ljava/util/List;", "GetSpeedHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Java.Lang.Double>? Speed ()
		{
			const string __id = "speed.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::Java.Lang.Double>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='LegAnnotation']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/LegAnnotation$Builder;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/LegAnnotation", typeof (LegAnnotationInvoker));
	}
}
