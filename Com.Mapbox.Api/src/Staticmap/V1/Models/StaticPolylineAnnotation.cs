using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Staticmap.V1.Models
{
	/// <summary>
	///  
	/// </summary>
	///  One potential annotation option for the Static Images API is
	/// {@link com.mapbox.api.staticmap.v1.models.StaticPolylineAnnotation} which wraps an encoded polyline geometry
	/// so that a path line can be overlaid by the Static Images API if desired.
	/// 
	/// <para>The Static Images API has a specification for different overlay options which can be added to the URL
	/// of the request.
	/// Visit <a href="www.mapbox.com/api-documentation/#static">Static Images API documentation</a> for more information.</para>
	///     
	/// <para>NOTE: {@link com.mapbox.api.staticmap.v1.StaticMapCriteria} and
	///  {@link com.mapbox.api.staticmap.v1.StaticMapCriteria.Builder} provide a collection
	/// of options which be used to easily specify complex requests, including the Static Annotation.
	/// </para>
	///   <para>This model class is only used to create a String URL which is going to be added to the
	/// GET request existing of {@link com.mapbox.api.staticmap.v1.StaticMapCriteria}. This class doesn't have any
	/// connection to Retrofit, OkHttp, or any http requesting/response.</para>
	/// @since 3.0.0
	/// </summary>
	[global::Android.Runtime.Register ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation", DoNotGenerateAcw=true)]
	public abstract class StaticPolylineAnnotation : global::Java.Lang.Object {
		[Register (".ctor", "()V", "")]
		public unsafe StaticPolylineAnnotation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means this peer is being activated for a Java object that
			// already exists, so creating a second Java instance would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The Java object is created first and its local reference handed to this peer, so
			// FinishCreateInstance can run the Java constructor against a bound handle; reversing
			// these steps would run the constructor with no peer attached.
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// <para>This confirms a static annotation's Builder. Creates the URL that's added to the GET request of the Static Images API.</para>
		/// <para></para>
		/// </summary>
		/// <returns>
		/// <para>a new builder instance</para>
		/// </returns>
		/// <java-name>
		/// builder
		/// </java-name>
		[Register ("builder", "()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? InvokeBuilder ()
		{
			var __rm = _members.StaticMethods.InvokeObjectMethod ("builder.()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", null);
			// TransferLocalRef hands the returned local reference to the new peer, which then owns
			// and releases it; using DoNotTransfer here would leak the reference.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Returns a builder for this static polyline annotation.</para>
		/// </summary>
		/// <java-name>
		/// toBuilder
		/// </java-name>
		[Register ("toBuilder", "()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? ToBuilder ();

		static Delegate? cb_toBuilder;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached, so every registration of toBuilder shares one
		/// wrapper that the garbage collector cannot reclaim while Java may still call it.
		/// </summary>
		static Delegate GetToBuilderHandler ()
		{
			// This lazy check is not locked; two threads can both create a delegate, which is
			// harmless because either one is equivalent.
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the caller's reference stays owned by the calling Java
			// frame; taking ownership would free it twice.
			global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed builder is turned into a new local reference because the JNI caller owns
			// and releases whatever this callback returns.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		static Delegate? cb_url;
#pragma warning disable 0169
		static Delegate GetUrlHandler ()
		{
			if (cb_url == null)
				cb_url = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Url);
			return cb_url;
		}

		static IntPtr n_Url (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JNIEnv.NewString creates a fresh Java string that the JNI caller then owns; a null
			// result from Url comes back as a null Java reference.
			return JNIEnv.NewString (__this.Url ());
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>This provides the result URL which can then be passed onto the Static Images API as a GET request.</para>
		/// <para></para>
		/// </summary>
		/// <returns>
		/// <para>the URL which has self included</para>
		/// </returns>
		/// <java-name>
		/// url
		/// </java-name>
		[Register ("url", "()Ljava/lang/String;", "GetUrlHandler")]
		public virtual unsafe string? Url ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("url.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The peer members are keyed by the Java class name; it must match the Register attribute
		/// above or method lookups will fail at run time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation", typeof (StaticPolylineAnnotation));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType let the runtime tell when a call comes from a
			// managed subclass, so virtual calls are sent to the override instead of back to Java.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This constructor wraps an existing Java object; transfer decides whether this peer
		/// releases the given reference.
		/// </summary>
		protected StaticPolylineAnnotation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		///  
		/// </summary>
		///  This is the builder class for static polyline annotations. The basic structure is to add various parameters to the
		/// Static Polyline Annotation which will then get converted into a URL which is attached to the GET request for the
		/// Static Images API.
		/// 
		/// <para>Mapbox Static Image URLs contain a list of optional overlay features that request a layer be drawn on top of
		/// the map image.
		/// </para>
		///   Visit <a href="www.mapbox.com/api-documentation/#static">Static Images API documentation</a> for more information.
		/// 
		/// <para>NOTE: {@link com.mapbox.api.staticmap.v1.StaticMapCriteria} and
		///  {@link com.mapbox.api.staticmap.v1.StaticMapCriteria.Builder} provide a collection
		/// of options which be used to easily specify complex requests, including the Static Annotation.
		/// </para>
		///  @since 3.0.0
		///  
		/// </summary>
		[global::Android.Runtime.Register ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder", DoNotGenerateAcw=true)]
		public abstract class Builder : global::Java.Lang.Object {
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// <para>This confirms a static annotation's Builder. Calling build()</para>
			/// <para>
			///  will assemble a StaticPolylineAnnotation ready for use.
			/// </para>
			/// </summary>
			/// <returns>
			/// <para>a new instance of StaticPolylineAnnotation</para>
			/// </returns>
			/// <java-name>
			/// build
			/// </java-name>
			[Register ("build", "()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation? Build ();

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
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This sets the fill color in the API request using RGB values.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the fill color added</para>
			/// </returns>
			/// <java-name>
			/// fillColor
			/// </java-name>
			[Register ("fillColor", "(III)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetFillColor_IIIHandler")]
			public virtual unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? FillColor (int p0, int p1, int p2)
			{
				// The string names the method and its JNI signature; both halves must match the
				// Java method exactly, as the lookup is done by this text.
				const string __id = "fillColor.(III)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
				// Three ints are passed on the stack in the Java signature's order: the first
				// argument, then the second, then the third, matching "(III)".
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// InvokeVirtualObjectMethod makes a non-virtual call for exactly this type and a
				// virtual one for subclasses, so overrides of this method are honoured.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_fillColor_III;
#pragma warning disable 0169
			static Delegate GetFillColor_IIIHandler ()
			{
				if (cb_fillColor_III == null)
					cb_fillColor_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_FillColor_III);
				return cb_fillColor_III;
			}

			static IntPtr n_FillColor_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.FillColor (p0, p1, p2));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This sets the fill color in the API request using a String value.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the fill color added</para>
			/// </returns>
			/// <java-name>
			/// fillColor
			/// </java-name>
			[Register ("fillColor", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetFillColor_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? FillColor (string? p0);

			static Delegate? cb_fillColor_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetFillColor_Ljava_lang_String_Handler ()
			{
				if (cb_fillColor_Ljava_lang_String_ == null)
					cb_fillColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FillColor_Ljava_lang_String_);
				return cb_fillColor_Ljava_lang_String_;
			}

			static IntPtr n_FillColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The incoming Java string is read with DoNotTransfer because it belongs to the
				// Java caller, not to this callback.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FillColor (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This method sets the polyline's fill opacity.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the fill opacity added</para>
			/// </returns>
			/// <java-name>
			/// fillOpacity
			/// </java-name>
			[Register ("fillOpacity", "(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetFillOpacity_Ljava_lang_Float_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? FillOpacity (global::Java.Lang.Float? p0);

			static Delegate? cb_fillOpacity_Ljava_lang_Float_;
#pragma warning disable 0169
			static Delegate GetFillOpacity_Ljava_lang_Float_Handler ()
			{
				if (cb_fillOpacity_Ljava_lang_Float_ == null)
					cb_fillOpacity_Ljava_lang_Float_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FillOpacity_Ljava_lang_Float_);
				return cb_fillOpacity_Ljava_lang_Float_;
			}

			static IntPtr n_FillOpacity_Ljava_lang_Float_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The incoming boxed Float is wrapped without taking ownership; a null reference
				// gives a null Float and reaches FillOpacity unchanged.
				global::Java.Lang.Float? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FillOpacity (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This allows the stringified/encoded polyline geometry to be added to the URL which will be passed
			/// to the Static Images API.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the encoded polyline added</para>
			/// </returns>
			/// <java-name>
			/// polyline
			/// </java-name>
			[Register ("polyline", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetPolyline_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? Polyline (string? p0);

			static Delegate? cb_polyline_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetPolyline_Ljava_lang_String_Handler ()
			{
				if (cb_polyline_Ljava_lang_String_ == null)
					cb_polyline_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Polyline_Ljava_lang_String_);
				return cb_polyline_Ljava_lang_String_;
			}

			static IntPtr n_Polyline_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Polyline (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This sets the stroke color for the polyline path line which is overlaid on a map when passed
			/// through the Static Images API.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke color added</para>
			/// </returns>
			/// <java-name>
			/// strokeColor
			/// </java-name>
			[Register ("strokeColor", "(III)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeColor_IIIHandler")]
			public virtual unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeColor (int p0, int p1, int p2)
			{
				const string __id = "strokeColor.(III)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_strokeColor_III;
#pragma warning disable 0169
			static Delegate GetStrokeColor_IIIHandler ()
			{
				if (cb_strokeColor_III == null)
					cb_strokeColor_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_StrokeColor_III);
				return cb_strokeColor_III;
			}

			static IntPtr n_StrokeColor_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.StrokeColor (p0, p1, p2));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This sets the polyline line's stroke color using a String value.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke color added</para>
			/// </returns>
			/// <java-name>
			/// strokeColor
			/// </java-name>
			[Register ("strokeColor", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeColor_Ljava_lang_String_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeColor (string? p0);

			static Delegate? cb_strokeColor_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetStrokeColor_Ljava_lang_String_Handler ()
			{
				if (cb_strokeColor_Ljava_lang_String_ == null)
					cb_strokeColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StrokeColor_Ljava_lang_String_);
				return cb_strokeColor_Ljava_lang_String_;
			}

			static IntPtr n_StrokeColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.StrokeColor (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>This method sets the polyline's stroke opacity.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke opacity added</para>
			/// </returns>
			/// <java-name>
			/// strokeOpacity
			/// </java-name>
			[Register ("strokeOpacity", "(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeOpacity_Ljava_lang_Float_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeOpacity (global::Java.Lang.Float? p0);

			static Delegate? cb_strokeOpacity_Ljava_lang_Float_;
#pragma warning disable 0169
			static Delegate GetStrokeOpacity_Ljava_lang_Float_Handler ()
			{
				if (cb_strokeOpacity_Ljava_lang_Float_ == null)
					cb_strokeOpacity_Ljava_lang_Float_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StrokeOpacity_Ljava_lang_Float_);
				return cb_strokeOpacity_Ljava_lang_Float_;
			}

			static IntPtr n_StrokeOpacity_Ljava_lang_Float_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Float? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.StrokeOpacity (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// <para>Setting the stroke width in the builder will alter the thickness of the line.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke width added</para>
			/// </returns>
			/// <java-name>
			/// strokeWidth
			/// </java-name>
			[Register ("strokeWidth", "(Ljava/lang/Double;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeWidth_Ljava_lang_Double_Handler")]
			public abstract global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeWidth (global::Java.Lang.Double? p0);

			static Delegate? cb_strokeWidth_Ljava_lang_Double_;
#pragma warning disable 0169
			static Delegate GetStrokeWidth_Ljava_lang_Double_Handler ()
			{
				if (cb_strokeWidth_Ljava_lang_Double_ == null)
					cb_strokeWidth_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StrokeWidth_Ljava_lang_Double_);
				return cb_strokeWidth_Ljava_lang_Double_;
			}

			static IntPtr n_StrokeWidth_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A null Double from Java reaches StrokeWidth as null, so an override must accept
				// an unset width.
				global::Java.Lang.Double? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.StrokeWidth (p0));
			}
#pragma warning restore 0169

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder", typeof (Builder));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : Builder {

			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

			protected override global::System.Type ThresholdType => _members.ManagedPeerType;

			/// <summary>
			/// <para>This confirms a static annotation's Builder. Calling build()</para>
			/// <para>
			///  will assemble a StaticPolylineAnnotation ready for use.
			/// </para>
			/// </summary>
			/// <returns>
			/// <para>a new instance of StaticPolylineAnnotation</para>
			/// </returns>
			/// <java-name>
			/// build
			/// </java-name>
			[Register ("build", "()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation? Build ()
			{
				const string __id = "build.()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation;";
				// InvokeAbstractObjectMethod always dispatches virtually, because the Java method
				// is abstract and only the runtime class holds a body.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>This sets the fill color in the API request using a String value.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the fill color added</para>
			/// </returns>
			/// <java-name>
			/// fillColor
			/// </java-name>
			[Register ("fillColor", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetFillColor_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? FillColor (string? p0)
			{
				// A null C# string becomes a null Java reference here, so Java receives null
				// rather than an empty string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					const string __id = "fillColor.(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string made from the argument is a local reference owned by this
					// call; it is freed in finally so it is released even when the Java call
					// throws, since local reference slots are limited per native frame.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// <para>This method sets the polyline's fill opacity.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the fill opacity added</para>
			/// </returns>
			/// <java-name>
			/// fillOpacity
			/// </java-name>
			[Register ("fillOpacity", "(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetFillOpacity_Ljava_lang_Float_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? FillOpacity (global::Java.Lang.Float? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Float is passed to Java as a null reference rather than a boxed default,
				// so Java sees the option as unset, not as zero opacity.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				const string __id = "fillOpacity.(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>This allows the stringified/encoded polyline geometry to be added to the URL which will be passed
			/// to the Static Images API.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the encoded polyline added</para>
			/// </returns>
			/// <java-name>
			/// polyline
			/// </java-name>
			[Register ("polyline", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetPolyline_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? Polyline (string? p0)
			{
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					const string __id = "polyline.(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// <para>This sets the polyline line's stroke color using a String value.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke color added</para>
			/// </returns>
			/// <java-name>
			/// strokeColor
			/// </java-name>
			[Register ("strokeColor", "(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeColor_Ljava_lang_String_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeColor (string? p0)
			{
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					const string __id = "strokeColor.(Ljava/lang/String;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// <para>This method sets the polyline's stroke opacity.</para>
			/// <para></para>
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke opacity added</para>
			/// </returns>
			/// <java-name>
			/// strokeOpacity
			/// </java-name>
			[Register ("strokeOpacity", "(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeOpacity_Ljava_lang_Float_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeOpacity (global::Java.Lang.Float? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				const string __id = "strokeOpacity.(Ljava/lang/Float;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Setting the stroke width in the builder will alter the thickness of the line.</para>
			///  
			/// </summary>
			/// <returns>
			/// <para>a Builder class with the stroke width added</para>
			/// </returns>
			/// <java-name>
			/// strokeWidth
			/// </java-name>
			[Register ("strokeWidth", "(Ljava/lang/Double;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetStrokeWidth_Ljava_lang_Double_Handler")]
			public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? StrokeWidth (global::Java.Lang.Double? p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				const string __id = "strokeWidth.(Ljava/lang/Double;)Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// This hides the outer members so lookups use the invoker's own type while keeping the
			/// same Java class name.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder", typeof (BuilderInvoker));
		}
	}

	[global::Android.Runtime.Register ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation", DoNotGenerateAcw=true)]
	internal class StaticPolylineAnnotationInvoker : StaticPolylineAnnotation {

		public StaticPolylineAnnotationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// <para>Returns a builder for this static polyline annotation.</para>
		/// </summary>
		/// <java-name>
		/// toBuilder
		/// </java-name>
		[Register ("toBuilder", "()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder? ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation$Builder;";
			// toBuilder is called through Java dispatch each time, so the returned builder is
			// whatever the Java class produces, wrapped in a new or existing peer.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Staticmap.V1.Models.StaticPolylineAnnotation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The Java class name must stay the same as in the Register attribute of this invoker.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/staticmap/v1/models/StaticPolylineAnnotation", typeof (StaticPolylineAnnotationInvoker));
	}
}
