/*
 * Gives managed code a concrete DirectionsRoute to hold when a Java route object reaches .NET
 * without a managed subclass of its own. Each overridden accessor forwards to the Java method of
 * the same name through the static _members table, passing no arguments. It then turns the
 * returned local JNI reference into a managed value. Boxed Java doubles and the options and
 * builder objects are wrapped as peers, strings are copied into .NET strings, and the leg list is
 * wrapped as a JavaList.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	[global::Android.Runtime.Register("com/mapbox/api/directions/v5/models/DirectionsRoute", DoNotGenerateAcw = true)]
	internal class DirectionsRouteInvoker : DirectionsRoute
	{
		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this peer takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		public DirectionsRouteInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the invoker's own member table, so every JNI method lookup below resolves
		/// against the Java DirectionsRoute class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("distance", "()Ljava/lang/Double;", "GetDistanceHandler")]
		public override unsafe Java.Lang.Double Distance ()
		{
			const string __id = "distance.()Ljava/lang/Double;";
			// Looks the method up by its name-and-signature key and calls it virtually on this
			// object, so the Java implementation supplies the value; when Java returns null the
			// handle is zero and GetObject yields null.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef hands the local reference to the wrapper, which releases it, so no
			// DeleteLocalRef is needed here.
			return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("duration", "()Ljava/lang/Double;", "GetDurationHandler")]
		public override unsafe Java.Lang.Double Duration ()
		{
			const string __id = "duration.()Ljava/lang/Double;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
		public override unsafe string Geometry ()
		{
			const string __id = "geometry.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Copies the Java string into a .NET string and releases the local reference; a null
			// Java string gives null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("legs", "()Ljava/util/List;", "GetLegsHandler")]
		public override unsafe System.Collections.Generic.IList<RouteLeg> Legs ()
		{
			const string __id = "legs.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the Java list rather than copying it, so reads of the returned IList go back
			// through JNI to the Java list.
			return JavaList<RouteLeg>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("routeOptions", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetRouteOptionsHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions RouteOptions ()
		{
			const string __id = "routeOptions.()Lcom/mapbox/api/directions/v5/models/RouteOptions;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;", "GetToBuilderHandler")]
		public override unsafe DirectionsRoute.Builder ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/DirectionsRoute$Builder;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned Java builder as a managed DirectionsRoute.Builder peer, taking
			// over its local reference.
			return global::Java.Lang.Object.GetObject<DirectionsRoute.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("voiceLanguage", "()Ljava/lang/String;", "GetVoiceLanguageHandler")]
		public override unsafe string VoiceLanguage ()
		{
			const string __id = "voiceLanguage.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("weight", "()Ljava/lang/Double;", "GetWeightHandler")]
		public override unsafe Java.Lang.Double Weight ()
		{
			const string __id = "weight.()Ljava/lang/Double;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("weightName", "()Ljava/lang/String;", "GetWeightNameHandler")]
		public override unsafe string WeightName ()
		{
			const string __id = "weightName.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Keyed to the Java DirectionsRoute class but bound to the invoker type, so the lookups
		/// above use method IDs of that class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/DirectionsRoute", typeof (DirectionsRouteInvoker));
	}
}
