using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Mapbox.Api.Matching.V5.Models
{
    /// <summary>
    /// MapMatchingMatchingInvoker is the concrete wrapper used when Java hands back a
    /// MapMatchingMatching. Each accessor is a virtual JNI call into the Java object.
    /// </summary>
    [global::Android.Runtime.Register("com/mapbox/api/matching/v5/models/MapMatchingMatching", DoNotGenerateAcw = true)]
    internal class MapMatchingMatchingInvoker : MapMatchingMatching
    {
        public MapMatchingMatchingInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The "new" modifier hides the base _members so that method ids are looked up against this
        /// invoker type; the class name must match the Register attribute.
        /// </summary>
        internal static readonly new JniPeerMembers _members = new JniPeerMembers("com/mapbox/api/matching/v5/models/MapMatchingMatching", typeof(MapMatchingMatchingInvoker));

        /// <summary>Score from [0, 1] indicating the confidence of the agent's trust in the algorithms ability to match the route to the user.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='confidence' and count(parameter)=0]"
        [Register("confidence", "()D", "GetConfidenceHandler")]
        public override unsafe double Confidence()
        {
            const string __id = "confidence.()D";
            // Primitive double results come back by value, so there is no reference to release
            // here, unlike the object-returning getters.
            return _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
        }

        /// <summary>The total distance covered by the matching.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='distance' and count(parameter)=0]"
        [Register("distance", "()D", "GetDistanceHandler")]
        public override unsafe double Distance()
        {
            const string __id = "distance.()D";
            return _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
        }

        /// <summary>The total time taken to cover the matching.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='duration' and count(parameter)=0]"
        [Register("duration", "()D", "GetDurationHandler")]
        public override unsafe double Duration()
        {
            const string __id = "duration.()D";
            return _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
        }

        /// <summary>The geometry that matches the route to the trackpoints provided in the request.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='geometry' and count(parameter)=0]"
        [Register("geometry", "()Ljava/lang/String;", "GetGeometryHandler")]
        public override unsafe string Geometry()
        {
            const string __id = "geometry.()Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            // The local ref is freed after the string is copied out, and a null geometry gives
            // null.
            return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>Annotation along the matching of supplied geometry.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='legs' and count(parameter)=0]"
        [Register("legs", "()Ljava/util/List;", "GetLegsHandler")]
        public override unsafe global::System.Collections.Generic.IList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg> Legs()
        {
            const string __id = "legs.()Ljava/util/List;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            // The RouteLeg list wraps the Java list instead of copying it, and it takes over the
            // returned local ref.
            return global::Android.Runtime.JavaList<global::Com.Mapbox.Api.Directions.V5.Models.RouteLeg>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>The RouteOptions object pertinent to this match.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='routeOptions' and count(parameter)=0]"
        [Register("routeOptions", "()Lcom/mapbox/api/directions/v5/models/RouteOptions;", "GetRouteOptionsHandler")]
        public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions RouteOptions()
        {
            const string __id = "routeOptions.()Lcom/mapbox/api/directions/v5/models/RouteOptions;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            // The returned local ref goes to the wrapper; a null RouteOptions comes back as null.
            return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.RouteOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>Returns a new builder with all values of this matching set.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='toBuilder' and count(parameter)=0]"
        [Register("toBuilder", "()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;", "GetToBuilderHandler")]
        public override unsafe global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder ToBuilder()
        {
            const string __id = "toBuilder.()Lcom/mapbox/api/matching/v5/models/MapMatchingMatching$Builder;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Matching.V5.Models.MapMatchingMatching.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>The language the voice instructions used to have been synthesized to.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='voiceLanguage' and count(parameter)=0]"
        [Register("voiceLanguage", "()Ljava/lang/String;", "GetVoiceLanguageHandler")]
        public override unsafe string VoiceLanguage()
        {
            const string __id = "voiceLanguage.()Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>Duration weight of optimized-trips, while doing driving matching it usually is expressed in seconds.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='weight' and count(parameter)=0]"
        [Register("weight", "()D", "GetWeightHandler")]
        public override unsafe double Weight()
        {
            const string __id = "weight.()D";
            return _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
        }

        /// <summary>The name of the weight profile used during the matching.</summary>
        /// <since version="5.2.0" />
        // Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.matching.v5.models']/class[@name='MapMatchingMatching']/method[@name='weightName' and count(parameter)=0]"
        [Register("weightName", "()Ljava/lang/String;", "GetWeightNameHandler")]
        public override unsafe string WeightName()
        {
            const string __id = "weightName.()Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
