/*
 * Binds the Java IntersectionLanes model and its Builder to .NET in both directions. Calls from
 * .NET into Java go through the invoker classes, which look up each Java method by name and
 * signature in a static member table and wrap the returned local reference. Calls from Java into a
 * managed subclass go through static n_ callbacks. The Register attribute on each abstract method
 * names a Get...Handler that builds and caches a delegate to that callback, which finds the
 * managed peer, calls the override and returns a new local reference. Static helpers call Java
 * static methods for a builder, JSON parsing and a Gson adapter.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Mapbox.Api.Directions.V5.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']"
	[Register("com/mapbox/api/directions/v5/models/IntersectionLanes", DoNotGenerateAcw = true)]
	public abstract class IntersectionLanes : DirectionsJsonObject
	{
		/// <summary>
		/// Cached delegate for the indications callback; created on first request and reused after
		/// that.
		/// </summary>
		static Delegate cb_indications;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Indications; returns the cached delegate, creating it
		/// once through JNINativeWrapper from the n_Indications function.
		/// </summary>
		static Delegate GetIndicationsHandler()
		{
			if (cb_indications == null)
				cb_indications = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Indications);
			return cb_indications;
		}

		/// <summary>
		/// Entry point when Java calls indications() on an object backed by a managed subclass;
		/// jnienv is the JNI environment and native__this the Java object.
		/// </summary>
		static IntPtr n_Indications (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller, so the peer lookup
			// must not release it.
			global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a new local JNI reference that Java receives as the
			// return value.
			return JavaList<string>.ToLocalJniHandle (__this.Indications ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='indications' and count(parameter)=0]"
		[Register ("indications", "()Ljava/util/List;", "GetIndicationsHandler")]
		public abstract global::System.Collections.Generic.IList<string> Indications ();

		/// <summary>
		/// Cached delegate for Java calls to toBuilder(), created on first request.
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ToBuilder);
			return cb_toBuilder;
		}

		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed builder's handle as a new local reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetToBuilderHandler")]
		public abstract global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder ToBuilder ();

		/// <summary>
		/// Cached delegate for Java calls to valid(), created on first request.
		/// </summary>
		static Delegate cb_valid;
#pragma warning disable 0169
		static Delegate GetValidHandler()
		{
			if (cb_valid == null)
				cb_valid = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Valid);
			return cb_valid;
		}

		static IntPtr n_Valid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java.Lang.Boolean is a Java object, so the result goes back as a reference rather
			// than a primitive, and a null result stays null.
			return JNIEnv.ToLocalJniHandle (__this.Valid ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='valid' and count(parameter)=0]"
		[Register ("valid", "()Ljava/lang/Boolean;", "GetValidHandler")]
		public abstract Java.Lang.Boolean Valid ();

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/constructor[@name='IntersectionLanes' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IntersectionLanes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when Java is creating this object and the managed peer is
			// being activated for it; building a second Java instance then would split the pair.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Allocates the Java object for the runtime type, so a managed subclass gets its
				// own Java class rather than the abstract base.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds this peer to the new object before the Java constructor runs, so callbacks
				// made during construction can find the managed peer.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object allocated above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']"
		[Register ("com/mapbox/api/directions/v5/models/IntersectionLanes$Builder", DoNotGenerateAcw = true)]
		public abstract class Builder : Java.Lang.Object
		{
			/// <summary>
			/// Cached delegate for Java calls to build(), created on first request.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Finds the managed builder behind the Java reference without taking ownership,
				// calls Build and returns the lanes object as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/IntersectionLanes;", "GetBuildHandler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes Build ();

			/// <summary>
			/// Cached delegate for Java calls to indications(List), created on first request.
			/// </summary>
			static Delegate cb_indications_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetIndications_Ljava_util_List_Handler()
			{
				if (cb_indications_Ljava_util_List_ == null)
					cb_indications_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Indications_Ljava_util_List_);
				return cb_indications_Ljava_util_List_;
			}

			static IntPtr n_Indications_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the Java list argument without taking ownership, since the Java caller
				// still holds that reference.
				global::System.Collections.Generic.IList<string> p0 = JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder that Build or the override returns goes back to Java as a new local
				// reference.
				return JNIEnv.ToLocalJniHandle (__this.Indications (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']/method[@name='indications' and count(parameter)=1 and parameter[1][@type='java.util.List<java.lang.String>']]"
			[Register ("indications", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetIndications_Ljava_util_List_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder Indications (global::System.Collections.Generic.IList<string> p0);

			/// <summary>
			/// Cached delegate for Java calls to valid(Boolean), created on first request.
			/// </summary>
			static Delegate cb_valid_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetValid_Ljava_lang_Boolean_Handler()
			{
				if (cb_valid_Ljava_lang_Boolean_ == null)
					cb_valid_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Valid_Ljava_lang_Boolean_);
				return cb_valid_Ljava_lang_Boolean_;
			}

			static IntPtr n_Valid_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the Java Boolean argument as a peer; the caller keeps ownership of its
				// reference, and a null argument gives null.
				global::Java.Lang.Boolean p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Valid (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']/method[@name='valid' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("valid", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetValid_Ljava_lang_Boolean_Handler")]
			public abstract global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder Valid (global::Java.Lang.Boolean p0);

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']/constructor[@name='IntersectionLanes.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the IntersectionLanes constructor: creation is skipped when a Java
				// object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// Allocates the Java builder for the runtime type, binds it and then runs its
					// constructor, in that order.
					var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// JNI handle of the Java Builder class, read from this type's member table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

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
			/// Wraps an existing Java builder reference when a Java object is surfaced to .NET.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// XAPeerMembers keyed to the Java Builder class and bound to the abstract Builder
			/// type; BuilderInvoker keeps its own table.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/IntersectionLanes$Builder", typeof (Builder));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes.Builder']"
		[Register ("com/mapbox/api/directions/v5/models/IntersectionLanes$Builder", DoNotGenerateAcw = true)]
		internal class BuilderInvoker : global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder
		{
			/// <summary>
			/// Concrete wrapper used when a Java builder with no managed subclass reaches .NET, so
			/// the abstract Builder can still be instantiated.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[Register ("build", "()Lcom/mapbox/api/directions/v5/models/IntersectionLanes;", "GetBuildHandler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes Build ()
			{
				const string __id = "build.()Lcom/mapbox/api/directions/v5/models/IntersectionLanes;";
				// Calls the Java build() virtually with no arguments and wraps the result as a
				// managed IntersectionLanes peer.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("indications", "(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetIndications_Ljava_util_List_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder Indications (global::System.Collections.Generic.IList<string> p0)
			{
				const string __id = "indications.(Ljava/util/List;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;";
				// Creates a local reference for the list argument that this method owns and must
				// delete.
				IntPtr native_p0 = JavaList<string>.ToLocalJniHandle (p0);
				try {
					// One JNI argument slot on the stack, holding the list reference.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder that Java returns as a managed peer, taking over its local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the argument reference even when the call throws, so local
					// references do not pile up in the JNI frame.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("valid", "(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetValid_Ljava_lang_Boolean_Handler")]
			public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder Valid (global::Java.Lang.Boolean p0)
			{
				const string __id = "valid.(Ljava/lang/Boolean;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed as a zero handle, which Java sees as null; the reference
				// stays owned by p0, so nothing is deleted afterwards.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Bound to BuilderInvoker so its JNI lookups resolve on the Java Builder class for
			/// invoker instances.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/IntersectionLanes$Builder", typeof (BuilderInvoker));
		}

		/// <summary>
		/// JNI handle of the Java IntersectionLanes class, read from the member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Wraps an existing Java object; used when a Java reference is surfaced to .NET rather
		/// than to create a new one.
		/// </summary>
		protected IntersectionLanes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder InvokeBuilder ()
		{
			const string __id = "builder.()Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;";
			// Calls the static Java builder() with no arguments and no instance; the Java builder
			// it returns is wrapped as a managed peer.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes;", "")]
		public static unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes FromJson (string p0)
		{
			const string __id = "fromJson.(Ljava/lang/String;)Lcom/mapbox/api/directions/v5/models/IntersectionLanes;";
			// Copies the .NET string into a new Java string local reference, which the finally
			// block deletes whatever the call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Static call, so no instance is needed; the string goes to the Java fromJson and
				// the object it returns is wrapped as an IntersectionLanes peer.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']/method[@name='typeAdapter' and count(parameter)=1 and parameter[1][@type='com.google.gson.Gson']]"
		[Register ("typeAdapter", "(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;", "")]
		public static unsafe global::GoogleGson.TypeAdapter TypeAdapter (global::GoogleGson.Gson p0)
		{
			const string __id = "typeAdapter.(Lcom/google/gson/Gson;)Lcom/google/gson/TypeAdapter;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passes the Gson object's existing handle, or zero for null; the Gson peer keeps
			// ownership, so nothing is released here.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Wraps the returned Java TypeAdapter as a GoogleGson peer.
			return global::Java.Lang.Object.GetObject<global::GoogleGson.TypeAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// XAPeerMembers for the Java class, bound to the abstract type; the constructor and the
		/// static methods above use it.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/api/directions/v5/models/IntersectionLanes", typeof (IntersectionLanes));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mapbox.api.directions.v5.models']/class[@name='IntersectionLanes']"
	[global::Android.Runtime.Register ("com/mapbox/api/directions/v5/models/IntersectionLanes", DoNotGenerateAcw = true)]
	internal class IntersectionLanesInvoker : IntersectionLanes {
		/// <summary>
		/// Used when a Java IntersectionLanes with no managed subclass reaches .NET, so the
		/// abstract type can still be instantiated.
		/// </summary>
		public IntersectionLanesInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("indications", "()Ljava/util/List;", "GetIndicationsHandler")]
		public override unsafe global::System.Collections.Generic.IList<string> Indications ()
		{
			const string __id = "indications.()Ljava/util/List;";
			// Virtual JNI call with no arguments on this object.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned Java list in place, so reads go through JNI to the Java list.
			return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("toBuilder", "()Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;", "GetToBuilderHandler")]
		public override unsafe global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder ToBuilder ()
		{
			const string __id = "toBuilder.()Lcom/mapbox/api/directions/v5/models/IntersectionLanes$Builder;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the Java builder as a managed peer, taking over the local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Mapbox.Api.Directions.V5.Models.IntersectionLanes.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("valid", "()Ljava/lang/Boolean;", "GetValidHandler")]
		public override unsafe Java.Lang.Boolean Valid ()
		{
			const string __id = "valid.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The Java Boolean may be null, so callers can get null rather than false.
			return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Keyed to the Java IntersectionLanes class but bound to the invoker type, for the lookups
		/// in this class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/mapbox/api/directions/v5/models/IntersectionLanes", typeof (IntersectionLanesInvoker));
	}
}
