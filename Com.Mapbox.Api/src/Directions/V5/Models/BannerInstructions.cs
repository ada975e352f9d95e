/*
 * Binds the Java BannerInstructions model and its nested Builder to managed code over JNI. Managed
 * calls into Java go through the static _members tables, which look up each Java method by a
 * name-plus-signature key, pack arguments into stackalloc'd JniArgumentValue slots, and wrap
 * returned local references with GetObject and TransferLocalRef. Calls from Java into a managed
 * subclass's overrides take the opposite route, through the Get...Handler methods named in each
 * Register attribute. Each of those lazily builds and caches a delegate to a static n_ method,
 * which finds the managed peer and invokes the override. A typical flow is InvokeBuilder or
 * ToBuilder, then chained setters (DistanceAlongGeometry, Primary, Secondary, Sub) that each
 * return a Builder, then Build. FromJson and TypeAdapter are static routes for getting instances
 * from JSON.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	/// <summary>
	/// <para>This is the data class that is used to constructBannerInstructions. It's created when a new banner instruction is intercepted during navigation.</para><para></para>
	/// </summary>
	/// <java-name>
	/// com/mapbox/api/directions/v5/models/BannerInstructions
	/// </java-name>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerInstructions", DoNotGenerateAcw=true)]
	public abstract class BannerInstructions : global::Com.Mapbox.Api.Directions.V5.Models.DirectionsJsonObject {

		/// <summary>
		/// JNI class handle of the Java BannerInstructions class, read from _members; declared new
		/// because it hides an inherited member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared by every instance and by the static methods. It holds the Java class reference
		/// and resolves methods by the key strings used below, so those keys must match the Java
		/// names and signatures exactly or the lookup fails when the call is made.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerInstructions", typeof (BannerInstructions));

		/// <summary>
		/// Hands the shared member table to the Java.Interop runtime, which uses it for this peer's
		/// JNI calls.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this binding level corresponds to; it and ThresholdType below
		/// both read from the same _members, so they always describe the same class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
		/// JNI reference in javaReference. Creating a new Java object goes through the
		/// parameterless constructor instead.
		/// </summary>
		protected BannerInstructions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// <para>This is the data class that is used to constructBannerInstructions. It's created when a new banner instruction is intercepted during navigation.</para><para></para></java-name>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerInstructions$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Same class-handle lookup as the outer type, but for the nested Java Builder class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Separate member table for the nested Java class, whose JNI name uses $ to mark
			/// nesting inside BannerInstructions.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/BannerInstructions$Builder", typeof (BannerInstructions.Builder));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder; BuilderInvoker chains to this constructor.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// <para>This is the data class that is used to constructBannerInstructions. It's created when a new banner instruction is intercepted during navigation.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means this object is already bound to a Java object, so a
				// second Java instance must not be created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Allocates the Java object for this object's runtime type; passing GetType() lets
				// a managed subclass get its own Java counterpart. The returned local reference
				// becomes owned by this peer.
				SetHandle (
						_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle,
						JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument Java constructor on the allocated object; it must come
				// after SetHandle because it needs this peer's handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Cached delegate for Java-to-managed calls of build(); it stays null until
			/// GetBuildHandler is first called.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Named as the connector in Build's Register attribute; the runtime calls it when
			/// wiring up a managed subclass that overrides Build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				// Created on first request and reused afterwards; CreateDelegate wraps n_Build so
				// managed exceptions are handled at the JNI boundary.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Entry point Java calls with the JNI environment and a reference to the Java builder;
			/// it returns a JNI reference to the built object.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer because the incoming reference belongs to the Java caller.
				// ToLocalJniHandle turns the managed result into a new local reference for Java,
				// or zero if Build returned null.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cache for distanceAlongGeometry(double); the _D suffix keeps it apart from the outer
			/// class's no-argument getter cache cb_distanceAlongGeometry.
			/// </summary>
			static Delegate cb_distanceAlongGeometry_D;
#pragma warning disable 0169
			static Delegate GetDistanceAlongGeometry_DHandler ()
			{
				// Func<IntPtr, IntPtr, double, IntPtr> matches the JNI environment, the builder
				// reference, the double argument and the returned builder reference, in that
				// order.
				if (cb_distanceAlongGeometry_D == null)
					cb_distanceAlongGeometry_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_DistanceAlongGeometry_D);
				return cb_distanceAlongGeometry_D;
			}

			static IntPtr n_DistanceAlongGeometry_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				// The double arrives as a plain value, so it needs no GetObject. For example, Java
				// calling distanceAlongGeometry(250.0) reaches the override with p0 = 250.0.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DistanceAlongGeometry (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cache for primary(BannerText); the long suffix encodes the Java parameter type so
			/// that overloads get distinct names.
			/// </summary>
			static Delegate cb_primary_Lcom_mapbox_api_directions_v5_models_BannerText_;
#pragma warning disable 0169
			static Delegate GetPrimary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler ()
			{
				// Three IntPtr inputs (environment, builder reference, BannerText reference) and
				// an IntPtr result for the returned builder.
				if (cb_primary_Lcom_mapbox_api_directions_v5_models_BannerText_ == null)
					cb_primary_Lcom_mapbox_api_directions_v5_models_BannerText_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Primary_Lcom_mapbox_api_directions_v5_models_BannerText_);
				return cb_primary_Lcom_mapbox_api_directions_v5_models_BannerText_;
			}

			static IntPtr n_Primary_Lcom_mapbox_api_directions_v5_models_BannerText_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both incoming references are borrowed from the Java caller, hence DoNotTransfer
				// for each.
				global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A null Java argument arrives as IntPtr.Zero and reaches the override as a null
				// BannerText.
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Whatever builder the override returns is converted to a fresh local reference
				// for Java.
				return JNIEnv.ToLocalJniHandle (__this.Primary (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cache for secondary(BannerText); same shape and create-once lifecycle as the primary
			/// handler above.
			/// </summary>
			static Delegate cb_secondary_Lcom_mapbox_api_directions_v5_models_BannerText_;
#pragma warning disable 0169
			static Delegate GetSecondary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler ()
			{
				if (cb_secondary_Lcom_mapbox_api_directions_v5_models_BannerText_ == null)
					cb_secondary_Lcom_mapbox_api_directions_v5_models_BannerText_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Secondary_Lcom_mapbox_api_directions_v5_models_BannerText_);
				return cb_secondary_Lcom_mapbox_api_directions_v5_models_BannerText_;
			}

			/// <summary>
			/// Same marshaling as n_Primary, but it dispatches to Secondary.
			/// </summary>
			static IntPtr n_Secondary_Lcom_mapbox_api_directions_v5_models_BannerText_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Secondary (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cache for sub(BannerText), the builder setter for the optional text.
			/// </summary>
			static Delegate cb_sub_Lcom_mapbox_api_directions_v5_models_BannerText_;
#pragma warning disable 0169
			static Delegate GetSub_Lcom_mapbox_api_directions_v5_models_BannerText_Handler ()
			{
				if (cb_sub_Lcom_mapbox_api_directions_v5_models_BannerText_ == null)
					cb_sub_Lcom_mapbox_api_directions_v5_models_BannerText_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Sub_Lcom_mapbox_api_directions_v5_models_BannerText_);
				return cb_sub_Lcom_mapbox_api_directions_v5_models_BannerText_;
			}

			/// <summary>
			/// Same marshaling as n_Primary and n_Secondary; a null Java BannerText reaches Sub as
			/// null.
			/// </summary>
			static IntPtr n_Sub_Lcom_mapbox_api_directions_v5_models_BannerText_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0 = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerText> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Sub (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// <para>Build is called when you need a new banner instruction object. When called, a new instruction is constructed.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerInstructions;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions Build ();

			/// <java-name>
			/// <para>Distance in meters remaining until this banner instruction triggers. i.e.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register ("distanceAlongGeometry", "(D)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetDistanceAlongGeometry_DHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder DistanceAlongGeometry (double p0);

			/// <java-name>
			/// <para>A description of the upcoming maneuver.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register ("primary", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetPrimary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Primary (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0);

			/// <java-name>
			/// <para>A secondary description of the upcoming maneuver.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register ("secondary", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetSecondary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Secondary (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0);

			/// <java-name>
			/// <para>An optional description of the upcoming maneuver.</para><para></para>
			/// </java-name>
			[global::Android.Runtime.Register ("sub", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetSub_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Sub (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0);

		}

		/// <summary>
		/// Concrete wrapper used when a Java builder object reaches managed code without a managed
		/// subclass to represent it, since Builder itself is abstract. Each override calls the Java
		/// method through JNI rather than running managed logic.
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerInstructions$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder {

			/// <summary>
			/// Only wraps existing Java objects; it has no constructor that creates one.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Plain JniPeerMembers keyed to BuilderInvoker, resolving against the same Java
			/// Builder class as the base table.
			/// </summary>
			static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerInstructions$Builder", typeof (BuilderInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// <para>Build is called when you need a new banner instruction object. When called, a new instruction is constructed.</para><para></para>
			/// </summary>
			/// <returns>
			/// <para>new BannerInstruction</para>
			/// </returns>
			/// <java-name>
			/// build
			/// </java-name>
			[global::Android.Runtime.Register ("build", "()Lcom/mapbox/api/directions/v5/models/BannerInstructions;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions Build ()
			{
				// InvokeAbstractObjectMethod dispatches virtually on the Java object, so the
				// concrete Java build() runs; args is null because build() takes none. GetObject
				// with TransferLocalRef takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/mapbox/api/directions/v5/models/BannerInstructions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Distance in meters remaining until this banner instruction triggers. i.e.</para><para></para>
			/// </summary>
			/// <returns>
			/// <para>BannerInstructions.Builder</para>
			/// </returns>
			/// <java-name>
			/// distanceAlongGeometry
			/// </java-name>
			[global::Android.Runtime.Register ("distanceAlongGeometry", "(D)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetDistanceAlongGeometry_DHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder DistanceAlongGeometry (double p0)
			{
				// The key joins the Java name and JNI signature with a dot: (D) is one double
				// parameter, and the part after ) is the returned Builder type.
				const string __id = "distanceAlongGeometry.(D)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;";
				// One slot for the single argument, allocated on the stack and valid only for this
				// call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double goes into the slot by value, so there is no reference to manage.
				__args [0] = new JniArgumentValue (p0);
				// For example, DistanceAlongGeometry(120.5) sends 120.5 to Java's
				// distanceAlongGeometry and wraps the builder reference it returns.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>A description of the upcoming maneuver.</para><para></para>
			/// </summary>
			/// <returns>
			/// <para>BannerInstructions.Builder</para>
			/// </returns>
			/// <java-name>
			/// primary
			/// </java-name>
			[global::Android.Runtime.Register ("primary", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetPrimary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Primary (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0)
			{
				// The signature names BannerText as the parameter and Builder as the return type;
				// it must stay in step with the Register attribute above.
				const string __id = "primary.(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a null Java reference; otherwise the wrapped object's
				// existing handle is passed, borrowed only for this call.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Ownership of the result's local reference moves to the returned wrapper via
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>A secondary description of the upcoming maneuver.</para><para></para>
			/// </summary>
			/// <returns>
			/// <para>BannerInstructions.Builder</para>
			/// </returns>
			/// <java-name>
			/// secondary
			/// </java-name>
			[global::Android.Runtime.Register ("secondary", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetSecondary_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Secondary (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0)
			{
				// Same marshaling pattern as Primary, keyed to Java's secondary.
				const string __id = "secondary.(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>An optional description of the upcoming maneuver.</para><para></para>
			/// </summary>
			/// <returns>
			/// <para>BannerInstructions.Builder</para>
			/// </returns>
			/// <java-name>
			/// sub
			/// </java-name>
			[global::Android.Runtime.Register ("sub", "(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetSub_Lcom_mapbox_api_directions_v5_models_BannerText_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder Sub (global::Com.Mapbox.Api.Directions.V5.Models.BannerText p0)
			{
				// Same pattern for sub; a null argument is forwarded to Java as a null reference.
				const string __id = "sub.(Lcom/mapbox/api/directions/v5/models/BannerText;)Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// <para>Distance in meters remaining until this banner instruction triggers. i.e.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>double, distance remaining.</para>
		/// </returns>
		/// <java-name>
		/// distanceAlongGeometry
		/// </java-name>
		[global::Android.Runtime.Register ("distanceAlongGeometry", "()D", "GetDistanceAlongGeometryHandler")]
		public abstract double DistanceAlongGeometry ();

		/// <summary>
		/// <para>A description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the primary text</para>
		/// </returns>
		/// <java-name>
		/// primary
		/// </java-name>
		[global::Android.Runtime.Register ("primary", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetPrimaryHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText Primary ();

		/// <summary>
		/// <para>A secondary description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the secondary text</para>
		/// </returns>
		/// <java-name>
		/// secondary
		/// </java-name>
		[global::Android.Runtime.Register ("secondary", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetSecondaryHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText Secondary ();

		/// <summary>
		/// <para>An optional description of the upcoming maneuver.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>BannerText, the sub text or null if not available</para>
		/// </returns>
		/// <java-name>
		/// sub
		/// </java-name>
		[global::Android.Runtime.Register ("sub", "()Lcom/mapbox/api/directions/v5/models/BannerText;", "GetSubHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerText Sub ();

		/// <summary>
		/// <para>Convenience method for creating a modified copy of this class.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a new builder to create a new banner instruction</para>
		/// </returns>
		/// <java-name>
		/// toBuilder
		/// </java-name>
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder ToBuilder ();

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerInstructions']/constructor[@name='BannerInstructions' and count(parameter)=0]"
		/// <java-name>
		/// <para>This is the data class that is used to constructBannerInstructions. It's created when a new banner instruction is intercepted during navigation.</para><para></para>
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BannerInstructions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the Builder constructor: creation is skipped when this object is
			// already bound to a Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Allocates a Java object for the concrete managed type; BannerInstructions is
			// abstract, so this only runs from a managed subclass's constructor.
			SetHandle (
					_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle,
					JniHandleOwnership.TransferLocalRef);
			// Completes construction by running the Java no-argument constructor on the allocated
			// instance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// <para>This can be used to make a builder object. Mainly when unit testing an object instance from this class is needed.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>new Builder</para>
		/// </returns>
		/// <java-name>
		/// builder
		/// </java-name>
		[global::Android.Runtime.Register ("builder", "()Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder InvokeBuilder ()
		{
			// A static call with no arguments on the Java class. The returned builder's local
			// reference is owned by the wrapper, so the caller has nothing to release.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/directions/v5/models/BannerInstructions$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cache for the no-argument getter distanceAlongGeometry(); distinct from the builder's _D
		/// cache.
		/// </summary>
		static Delegate cb_distanceAlongGeometry;
#pragma warning disable 0169
		static Delegate GetDistanceAlongGeometryHandler ()
		{
			// Func<IntPtr, IntPtr, double> returns a raw double, matching the ()D signature.
			if (cb_distanceAlongGeometry == null)
				cb_distanceAlongGeometry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_DistanceAlongGeometry);
			return cb_distanceAlongGeometry;
		}

		static double n_DistanceAlongGeometry (IntPtr jnienv, IntPtr native__this)
		{
			// The double result goes back to Java unchanged, so unlike the object-returning
			// handlers no ToLocalJniHandle is needed.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DistanceAlongGeometry ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerInstructions']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		/// <java-name>
		/// <para>Decodes a BannerInstruction from a json string.</para><para></para>
		/// </java-name>
		[global::Android.Runtime.Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerInstructions;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions FromJson (string p0)
		{
			// Converts the managed string into a Java string local reference that this method owns
			// and must delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try guarantees the string reference is freed even if the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Static call on the Java class; no instance is involved.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/BannerInstructions;", __args);
				// The result is wrapped before finally runs, and TransferLocalRef hands its
				// reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument string is deleted here; the result's reference already belongs
				// to the returned wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cache for Java-to-managed calls of the primary() getter.
		/// </summary>
		static Delegate cb_primary;
#pragma warning disable 0169
		static Delegate GetPrimaryHandler ()
		{
			if (cb_primary == null)
				cb_primary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Primary);
			return cb_primary;
		}

		/// <summary>
		/// Finds the managed object behind the Java reference and returns its Primary() as a new
		/// local reference, or zero when that is null.
		/// </summary>
		static IntPtr n_Primary (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Primary ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the secondary() getter; same create-once pattern as the others.
		/// </summary>
		static Delegate cb_secondary;
#pragma warning disable 0169
		static Delegate GetSecondaryHandler ()
		{
			if (cb_secondary == null)
				cb_secondary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Secondary);
			return cb_secondary;
		}

		/// <summary>
		/// Mirrors n_Primary, returning the override's Secondary() as a local reference.
		/// </summary>
		static IntPtr n_Secondary (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Secondary ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the sub() getter.
		/// </summary>
		static Delegate cb_sub;
#pragma warning disable 0169
		static Delegate GetSubHandler ()
		{
			if (cb_sub == null)
				cb_sub = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Sub);
			return cb_sub;
		}

		/// <summary>
		/// Sub's documentation allows null when no sub text exists; in that case Java receives
		/// IntPtr.Zero.
		/// </summary>
		static IntPtr n_Sub (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Sub ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for toBuilder(), which turns an instance back into a builder.
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Returns the override's builder as a local reference; Java can modify it and call build
		/// again to get a changed copy.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='BannerInstructions']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		/// <java-name>
		/// <para>Create & return a type adapter for the Gson library.</para><para></para>
		/// </java-name>
		[global::Android.Runtime.Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			// A single slot for the Gson argument; null becomes a null Java reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Static typeAdapter(Gson) on the Java class, returning a Gson TypeAdapter for this
			// model.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", __args);
			// Wrapped as GoogleGson.TypeAdapter, which takes ownership of the returned local
			// reference.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
