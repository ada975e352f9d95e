/*
 * Exposes a Java route-leg model class and its nested builder to .NET through JNI, in both
 * directions. Each Register attribute ties a managed method to a Java method name, its JNI
 * signature and a connector (the Get...Handler methods), which lazily builds a delegate so a Java
 * call on a .NET subclass lands in the matching static n_ method and then in the managed override.
 * The other way round, RouteLegInvoker and BuilderInvoker wrap Java instances that have no .NET
 * subclass and forward each abstract call to Java through InvokeAbstractObjectMethod. The static
 * builder, fromJson and typeAdapter calls go straight to Java statics through the shared _members
 * table. Every returned reference is adopted with TransferLocalRef, and every argument reference
 * created here is deleted in a finally block.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']"
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteLeg", DoNotGenerateAcw=true)]
	public abstract class RouteLeg : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject {

		/// <summary>
		/// Cached delegate for the Java-to-managed annotation callback; it stays null until the
		/// connector is first asked for it.
		/// </summary>
		static Delegate cb_annotation;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on Annotation(); the runtime asks for it when
		/// binding the native method, and the delegate is built once and then reused.
		/// </summary>
		static Delegate GetAnnotationHandler ()
		{
			if (cb_annotation == null)
				cb_annotation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Annotation);
			return cb_annotation;
		}

		/// <summary>
		/// Java enters managed code here when annotation() is called on a .NET subclass.
		/// DoNotTransfer is used because the Java caller still owns native__this. The result goes
		/// back as a new local reference, which Java then owns.
		/// </summary>
		static IntPtr n_Annotation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle ( __this.Annotation ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the distance callback, built on first request by GetDistanceHandler.
		/// </summary>
		static Delegate cb_distance;
#pragma warning disable 0169
		/// <summary>
		/// Connector for distance(); it follows the same build-once pattern as
		/// GetAnnotationHandler.
		/// </summary>
		static Delegate GetDistanceHandler ()
		{
			if (cb_distance == null)
				cb_distance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Distance);
			return cb_distance;
		}

		/// <summary>
		/// Bridges Java's distance() to the managed override. The value is a boxed
		/// java.lang.Double, so it crosses as an object handle and not as a primitive double.
		/// </summary>
		static IntPtr n_Distance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle ( __this.Distance ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the duration callback.
		/// </summary>
		static Delegate cb_duration;
#pragma warning disable 0169
		/// <summary>
		/// Connector for duration(); the delegate is created once and reused.
		/// </summary>
		static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Duration);
			return cb_duration;
		}

		/// <summary>
		/// Bridges Java's duration() to the managed override, returning the boxed Double as a local
		/// object reference.
		/// </summary>
		static IntPtr n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle ( __this.Duration ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the steps callback.
		/// </summary>
		static Delegate cb_steps;
#pragma warning disable 0169
		/// <summary>
		/// Connector for steps(), built on first use.
		/// </summary>
		static Delegate GetStepsHandler ()
		{
			if (cb_steps == null)
				cb_steps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Steps);
			return cb_steps;
		}

		/// <summary>
		/// Bridges Java's steps() to the managed override.
		/// </summary>
		static IntPtr n_Steps (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed IList of LegStep must become a java.util.List handle before Java can use
			// it. JavaList.ToLocalJniHandle performs that conversion and yields a local reference
			// that Java takes over.
			return JavaList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>.ToLocalJniHandle ( __this.Steps ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the summary callback.
		/// </summary>
		static Delegate cb_summary;
#pragma warning disable 0169
		/// <summary>
		/// Connector for summary(), built on first use.
		/// </summary>
		static Delegate GetSummaryHandler ()
		{
			if (cb_summary == null)
				cb_summary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Summary);
			return cb_summary;
		}

		/// <summary>
		/// Bridges Java's summary() to the managed override.
		/// </summary>
		static IntPtr n_Summary (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed strings are not Java objects, so NewString creates a new java.lang.String
			// local reference for the Java caller to own.
			return JNIEnv.NewString ( __this.Summary ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the toBuilder callback.
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toBuilder(), built on first use.
		/// </summary>
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Bridges Java's toBuilder() to the managed override, returning the builder as a local
		/// reference.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle ( __this.ToBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='annotation' and count(parameter)=0]"
		[Register ("annotation", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation;", "GetAnnotationHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation? Annotation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "")]
		public static new unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder InvokeBuilder ()
		{
			// The id combines the method name and JNI signature after a dot; _members uses it to
			// resolve the Java method ID.
			const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
			try {
				// No arguments are passed, so null replaces an argument array; the call targets
				// the Java static builder().
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef lets the wrapper take over the returned local reference.
				// Because Builder is abstract, a Java object with no managed subclass is wrapped
				// through an invoker type.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='distance' and count(parameter)=0]"
		[Register ("distance", "()Ljava/lang/Double;", "GetDistanceHandler")]
		public abstract global::Java.Lang.Double? Distance ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='duration' and count(parameter)=0]"
		[Register ("duration", "()Ljava/lang/Double;", "GetDurationHandler")]
		public abstract global::Java.Lang.Double? Duration ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteLeg;", "")]
		public static new unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg? FromJson (string? p0)
		{
			// The key names Java's static fromJson(String) that returns a RouteLeg.
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteLeg;";
			// The JSON text is copied into a new Java string local reference, which must be freed
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot holds the single argument; stackalloc keeps it off the heap for
				// the duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java result is adopted with TransferLocalRef; a null Java result yields a
				// null managed value.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the string reference made above is
				// always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='steps' and count(parameter)=0]"
		[Register ("steps", "()Ljava/util/List;", "GetStepsHandler")]
		public abstract System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>? Steps ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='summary' and count(parameter)=0]"
		[Register ("summary", "()Ljava/lang/String;", "GetSummaryHandler")]
		public abstract string? Summary ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? ToBuilder ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static new unsafe global::GoogleGson.TypeAdapter? TypeAdapter (global::GoogleGson.Gson? p0)
		{
			// The key names Java's static typeAdapter(Gson) that returns a Gson TypeAdapter.
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Gson is passed as a zero handle, which Java sees as null; otherwise the
				// existing handle is lent without transferring ownership.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java TypeAdapter and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Per-class table binding this type to its Java class. All static calls, constructor calls
		/// and peer lookups in RouteLeg go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/RouteLeg", typeof (RouteLeg));
		/// <summary>
		/// Raw JNI class handle for the Java class, read from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table so inherited calls resolve against the right
		/// Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Java class handle the runtime compares against when choosing between virtual and
		/// non-virtual dispatch for calls on subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, used for the same dispatch decision.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this instance takes ownership of
		/// javaReference.
		/// </summary>
		protected RouteLeg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/constructor[@name='RouteLeg' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RouteLeg () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the instance was activated for an existing Java
			// object; creating a second Java object would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// The JNI signature of the no-argument Java constructor.
			const string __id = "()V";
			try {
				// GetType() is passed so a .NET subclass gets an instance of its own Java
				// counterpart and not the plain base class.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The handle must be stored before FinishCreateInstance runs, so Java-to-managed
				// callbacks during construction can find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the Java constructor call for the object begun above.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Managed view of the Java builder class; each setter returns a builder so calls can be
		/// chained, and Build produces the RouteLeg.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteLeg$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Cached delegate for the builder's annotation(LegAnnotation) callback.
			/// </summary>
			static Delegate cb_annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for the builder's annotation setter, built once and reused.
			/// </summary>
			static Delegate GetAnnotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_Handler ()
			{
				if (cb_annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_ == null)
					cb_annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_);
				return cb_annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_;
			}

			/// <summary>
			/// Java enters here when annotation(LegAnnotation) is called on a .NET builder
			/// subclass.
			/// </summary>
			static IntPtr n_Annotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument is borrowed from the Java caller with DoNotTransfer; a zero handle
				// becomes null.
				global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation? p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The builder returned by the override goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle ( __this.Annotation (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the build() callback.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Connector for build(), built on first use.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Bridges Java's build() to the managed override and returns the built RouteLeg as a
			/// local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle ( __this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the distance setter callback.
			/// </summary>
			static Delegate cb_distance_Ljava_lang_Double_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for distance(Double), built on first use.
			/// </summary>
			static Delegate GetDistance_Ljava_lang_Double_Handler ()
			{
				if (cb_distance_Ljava_lang_Double_ == null)
					cb_distance_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Distance_Ljava_lang_Double_);
				return cb_distance_Ljava_lang_Double_;
			}

			/// <summary>
			/// Bridges Java's distance(Double) setter to the managed override.
			/// </summary>
			static IntPtr n_Distance_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The boxed Double is borrowed, not adopted, because the Java caller keeps
				// ownership of its reference.
				global::Java.Lang.Double? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle ( __this.Distance (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the duration setter callback.
			/// </summary>
			static Delegate cb_duration_Ljava_lang_Double_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for duration(Double), built on first use.
			/// </summary>
			static Delegate GetDuration_Ljava_lang_Double_Handler ()
			{
				if (cb_duration_Ljava_lang_Double_ == null)
					cb_duration_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Duration_Ljava_lang_Double_);
				return cb_duration_Ljava_lang_Double_;
			}

			/// <summary>
			/// Bridges Java's duration(Double) setter to the managed override, borrowing the
			/// argument the same way as distance.
			/// </summary>
			static IntPtr n_Duration_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Double? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle ( __this.Duration (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the steps setter callback.
			/// </summary>
			static Delegate cb_steps_Ljava_util_List_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for steps(List), built on first use.
			/// </summary>
			static Delegate GetSteps_Ljava_util_List_Handler ()
			{
				if (cb_steps_Ljava_util_List_ == null)
					cb_steps_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Steps_Ljava_util_List_);
				return cb_steps_Ljava_util_List_;
			}

			/// <summary>
			/// Bridges Java's steps(List) setter to the managed override.
			/// </summary>
			static IntPtr n_Steps_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// FromJniHandle wraps the Java list as a managed IList without taking its
				// reference, since the Java caller still owns it.
				System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>? p0 = JavaList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle ( __this.Steps (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the summary setter callback.
			/// </summary>
			static Delegate cb_summary_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for summary(String), built on first use.
			/// </summary>
			static Delegate GetSummary_Ljava_lang_String_Handler ()
			{
				if (cb_summary_Ljava_lang_String_ == null)
					cb_summary_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Summary_Ljava_lang_String_);
				return cb_summary_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's summary(String) setter to the managed override.
			/// </summary>
			static IntPtr n_Summary_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java string is read into a managed string while the caller keeps its
				// reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Summary (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='annotation' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.LegAnnotation']]"
			[Register ("annotation", "(Lcom/mapbox/api/directions/v5/models/LegAnnotation;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetAnnotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Annotation (global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/RouteLeg;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg? Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("distance", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetDistance_Ljava_lang_Double_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Distance (global::Java.Lang.Double? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("duration", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetDuration_Ljava_lang_Double_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Duration (global::Java.Lang.Double? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='steps' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.LegStep&gt;']]"
			[Register ("steps", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetSteps_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Steps (System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='summary' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("summary", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetSummary_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Summary (string? p0);

			/// <summary>
			/// Member table for the Java builder class, shared by the builder constructor and the
			/// builder's peer lookups.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/RouteLeg$Builder", typeof (Builder));
			/// <summary>
			/// Raw JNI class handle of the Java builder class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Supplies the builder's member table to the runtime.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Java class handle used for dispatch decisions on builder subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Managed type paired with the builder's ThresholdClass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing Java builder; transfer decides who frees javaReference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/constructor[@name='RouteLeg.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when this builder is already bound to a Java object.
				if (Handle != IntPtr.Zero)
					return;

				// The JNI signature of the Java builder's no-argument constructor.
				const string __id = "()V";
				try {
					// Starts the Java object for the actual runtime type, so subclasses map to
					// their own Java counterparts.
					JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// The handle is stored before construction finishes so callbacks made during
					// the Java constructor reach this peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Finishes running the Java builder constructor for the object started above.
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

		}

		/// <summary>
		/// Concrete wrapper used when Java hands back a builder that has no managed subclass; it
		/// forwards every abstract member to the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteLeg$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			/// <summary>
			/// Adopts or borrows the given handle according to transfer.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returns the invoker's own member table, so method lookups resolve against the Java
			/// builder class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Managed type reported for dispatch checks on this invoker.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='annotation' and count(parameter)=1 and parameter[1][@type='com.mapbox.api.directions.v5.models.LegAnnotation']]"
			[Register ("annotation", "(Lcom/mapbox/api/directions/v5/models/LegAnnotation;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetAnnotation_Lcom_mapbox_api_directions_v5_models_LegAnnotation_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Annotation (global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation? p0)
			{
				// Key for the Java builder's annotation(LegAnnotation) method.
				const string __id = "annotation.(Lcom/mapbox/api/directions/v5/models/LegAnnotation;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null annotation is sent as a zero handle; otherwise its handle is lent for
					// the call.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// InvokeAbstractObjectMethod performs a virtual call, so the Java object's own
					// implementation runs.
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Adopts the returned builder reference; chained calls may return the same or
					// a different Java builder.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/RouteLeg;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg? Build ()
			{
				// Key for the Java build() method.
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/RouteLeg;";
				try {
					// Calls build() with no arguments through virtual dispatch.
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Wraps the resulting RouteLeg, taking ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='distance' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("distance", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetDistance_Ljava_lang_Double_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Distance (global::Java.Lang.Double? p0)
			{
				// Key for the Java distance(Double) setter.
				const string __id = "distance.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null distance is passed as a zero handle, so Java receives null.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder returned for chaining.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("duration", "(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetDuration_Ljava_lang_Double_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Duration (global::Java.Lang.Double? p0)
			{
				// Key for the Java duration(Double) setter.
				const string __id = "duration.(Ljava/lang/Double;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null duration is passed as a zero handle.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder returned for chaining.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='steps' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mapbox.api.directions.v5.models.LegStep&gt;']]"
			[Register ("steps", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetSteps_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Steps (System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>? p0)
			{
				// Key for the Java steps(List) setter.
				const string __id = "steps.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
				// Converts the managed list into a java.util.List local reference that is owned
				// here and freed below.
				IntPtr native_p0 = JavaList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls the setter with the converted list through virtual dispatch.
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the list reference whether the call succeeds or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg.Builder']/method[@name='summary' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("summary", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetSummary_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? Summary (string? p0)
			{
				// Key for the Java summary(String) setter.
				const string __id = "summary.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
				// Creates a Java string reference for the summary that is owned here.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder returned for chaining.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the summary string reference even on failure.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Member table keyed to BuilderInvoker; it hides the Builder table of the same name,
			/// so the invoker's calls resolve through this one.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/RouteLeg$Builder", typeof (BuilderInvoker));
		}
	}

	/// <summary>
	/// Concrete wrapper for Java RouteLeg instances with no managed subclass, such as those
	/// returned by fromJson or build; each getter forwards to Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/RouteLeg", DoNotGenerateAcw=true)]
	internal class RouteLegInvoker : RouteLeg {

		/// <summary>
		/// Adopts or borrows the handle according to transfer.
		/// </summary>
		public RouteLegInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Supplies the invoker's own member table for method lookup.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Managed type reported for dispatch checks on this invoker.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='annotation' and count(parameter)=0]"
		[Register ("annotation", "()Lcom/mapbox/api/directions/v5/models/LegAnnotation;", "GetAnnotationHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation? Annotation ()
		{
			// Key for the Java annotation() getter.
			const string __id = "annotation.()Lcom/mapbox/api/directions/v5/models/LegAnnotation;";
			try {
				// Calls annotation() on the Java object through virtual dispatch, with no
				// arguments.
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned LegAnnotation; a null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.LegAnnotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='distance' and count(parameter)=0]"
		[Register ("distance", "()Ljava/lang/Double;", "GetDistanceHandler")]
		public override unsafe global::Java.Lang.Double? Distance ()
		{
			// Key for the Java distance() getter.
			const string __id = "distance.()Ljava/lang/Double;";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The Java method returns a boxed Double, which may be null, so the result stays a
				// Java.Lang.Double and is not unwrapped to a double.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='duration' and count(parameter)=0]"
		[Register ("duration", "()Ljava/lang/Double;", "GetDurationHandler")]
		public override unsafe global::Java.Lang.Double? Duration ()
		{
			// Key for the Java duration() getter.
			const string __id = "duration.()Ljava/lang/Double;";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the boxed Double result, which may be null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='steps' and count(parameter)=0]"
		[Register ("steps", "()Ljava/util/List;", "GetStepsHandler")]
		public override unsafe System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>? Steps ()
		{
			// Key for the Java steps() getter.
			const string __id = "steps.()Ljava/util/List;";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// FromJniHandle takes ownership of the returned java.util.List and exposes it as a
				// managed IList of LegStep.
				return JavaList<global::Com.Mapbox.Api.Directions.V5.Models.LegStep>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='summary' and count(parameter)=0]"
		[Register ("summary", "()Ljava/lang/String;", "GetSummaryHandler")]
		public override unsafe string? Summary ()
		{
			// Key for the Java summary() getter.
			const string __id = "summary.()Ljava/lang/String;";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Reads the Java string into a managed string and releases the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='RouteLeg']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder? ToBuilder ()
		{
			// Key for the Java toBuilder() getter.
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/RouteLeg$Builder;";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned builder; a Java builder without a managed subclass is exposed
				// through an invoker.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Member table keyed to RouteLegInvoker; it hides the RouteLeg table so the invoker's
		/// virtual calls resolve through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/RouteLeg", typeof (RouteLegInvoker));
	}
}
