using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Api.Directions.V5.Models {

	/// <summary>
	/// <para>This is a model class used with bannerInstructions. A bannerComponents defines the data to represent a when to show and what is being displayed. This model can be used to hold information for text and icons and of pair text for all supported shieldings in routes, street names and mile markers.</para><para>Note: This API section is still under development and thus may change at any time.</para>
	/// </summary>
	/// <java-name>
	/// com/mapbox/api/directions/v5/models/BannerComponents
	/// </java-name>
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/BannerComponents", DoNotGenerateAcw=true)]
	internal class BannerComponentsInvoker : global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents {

		/// <summary>
		/// Wraps an existing Java BannerComponents object. The transfer value says whether this
		/// wrapper takes over the JNI reference behind handle or leaves it with the caller.
		/// </summary>
		public BannerComponentsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Lookups are keyed by this JNI class path plus each method's name and signature. If the
		/// path does not match the Java class exactly, every call below fails to resolve at run
		/// time.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/BannerComponents", typeof (BannerComponentsInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The invoker reports its own type, so calls dispatch virtually to whatever Java subclass
		/// actually backs the handle.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// <para>When exit information is provided for some highways, a banner components abbreviation will be presented.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a string abbreviation or <code>null</code> if no abbreviation available</para>
		/// </returns>
		/// <java-name>
		/// abbreviation
		/// </java-name>
		[global::Android.Runtime.Register ("abbreviation", "()Ljava/lang/String;", "GetAbbreviationHandler")]
		public override unsafe string Abbreviation ()
		{
			// The local reference returned by Java is passed with TransferLocalRef, so GetString
			// releases it after converting. A Java null comes back as a C# null, which here means
			// no abbreviation.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("abbreviation.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>To be used alongside Abbreviation, this will allow you to set priority on which Banner Component to show</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>abbreviation priority</para>
		/// </returns>
		/// <java-name>
		/// abbreviationPriority
		/// </java-name>
		[global::Android.Runtime.Register ("abbreviationPriority", "()Ljava/lang/Integer;", "GetAbbreviationPriorityHandler")]
		public override unsafe global::Java.Lang.Integer AbbreviationPriority ()
		{
			// This returns a boxed Java Integer rather than an int, so a missing priority stays
			// null instead of turning into zero.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeAbstractObjectMethod ("abbreviationPriority.()Ljava/lang/Integer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Determines if the the banner component should be shown for the current route.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>boolean, true if the the banner component should be shown, else false</para>
		/// </returns>
		/// <java-name>
		/// active
		/// </java-name>
		[global::Android.Runtime.Register ("active", "()Ljava/lang/Boolean;", "GetActiveHandler")]
		public override unsafe global::Java.Lang.Boolean Active ()
		{
			// This is a boxed Boolean, so null (not given) stays distinct from false. Callers must
			// check for null before unboxing.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceMethods.InvokeAbstractObjectMethod ("active.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Provides a set of directions to URLs where the png images can be found (including retina).</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>the list of directions available</para>
		/// </returns>
		/// <java-name>
		/// directions
		/// </java-name>
		[global::Android.Runtime.Register ("directions", "()Ljava/util/List;", "GetDirectionsHandler")]
		public override unsafe global::System.Collections.Generic.IList<string> Directions ()
		{
			// The Java list is wrapped and its elements are converted to string as they are read.
			// The result may be null when the Java side returns null.
			return global::Android.Runtime.JavaList<string>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod ("directions.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Provides a direct URL without the file extension.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a string representing the image base url</para>
		/// </returns>
		/// <java-name>
		/// imageBaseUrl
		/// </java-name>
		[global::Android.Runtime.Register ("imageBaseUrl", "()Ljava/lang/String;", "GetImageBaseUrlHandler")]
		public override unsafe string ImageBaseUrl ()
		{
			// The base URL has no file extension, so callers must append one before fetching an
			// image.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("imageBaseUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Raw text held by the banner component. This could be a mile marker, a street name, or a shield name.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a string with the current banner component text value</para>
		/// </returns>
		/// <java-name>
		/// text
		/// </java-name>
		[global::Android.Runtime.Register ("text", "()Ljava/lang/String;", "GetTextHandler")]
		public override unsafe string Text ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("text.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Convenience method for creating a modified copy of this class.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>a new builder to create a new banner component</para>
		/// </returns>
		/// <java-name>
		/// toBuilder
		/// </java-name>
		[global::Android.Runtime.Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder ToBuilder ()
		{
			// The builder comes back already holding this component's values, so only the fields
			// set afterwards differ in the built copy.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.BannerComponents.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("toBuilder.()Lcom/mapbox/api/directions/v5/models/BannerComponents$Builder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Returns the type of the banner component. i.e text, image, delimiter, lane, guidance-view.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>the raw string value of the banner component type</para>
		/// </returns>
		/// <java-name>
		/// type
		/// </java-name>
		[global::Android.Runtime.Register ("type", "()Ljava/lang/String;", "GetTypeHandler")]
		public override unsafe string Type ()
		{
			// The type is returned as a raw string and is not checked against any set of values
			// here.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("type.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Compares with another object instance.</para><para></para>
		/// </summary>
		/// <returns>
		/// <para>The desired return value:
		/// 
		/// - negative If this instance is less than the <code>object</code> argument
		/// 
		/// - zero If this instance is equal to the <code>object</code> argument
		/// 
		/// - positive If this instance is greater than the <code>object</code> argument
		/// </para>
		/// </returns>
		/// <java-name>
		/// compareTo
		/// </java-name>
		[global::Android.Runtime.Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public override unsafe int CompareTo (global::Java.Lang.Object o)
		{
			const string __id = "compareTo.(Ljava/lang/Object;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null argument becomes a zero handle, so Java receives null. What compareTo does
			// with null is decided on the Java side.
			__args [0] = new JniArgumentValue ((o == null) ? IntPtr.Zero : ((global::Java.Lang.Object) o).Handle);
			// The abstract-method call dispatches virtually, so the concrete Java subclass's
			// compareTo runs.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
		}

	}
}
