/*
 * Wraps a Java object that implements com/google/analytics/tracking/android/ServiceManager so
 * managed code can call dispatch, setDispatchPeriod and updateConnectivityStatus on it. The static
 * n_ callbacks carry calls the other way, from Java into a managed IServiceManager. The
 * constructor checks the handle against the interface class, then keeps a global reference to the
 * object's own runtime class, and each instance method ID is looked up from that class once and
 * cached per instance. Dispose releases the global class reference.
 */
using System;
using Android.Runtime;

namespace Xamarin.GoogleAnalyticsV2.Tracking {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ServiceManager", DoNotGenerateAcw=true)]
	internal partial class IServiceManagerInvoker : global::Java.Lang.Object, global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager {

		/// <summary>
		/// Global reference to this object's runtime class rather than the interface; it is owned
		/// by this instance and freed in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base constructor call, so a handle of the wrong type throws
			// InvalidCastException before the wrapper takes it over.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.ServiceManager"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reset to zero makes a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IServiceManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// outlives the current JNI frame, and the local is then deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IServiceManagerInvoker); }
		}

		static Delegate cb_dispatch;
		static Delegate GetDispatchHandler ()
		{
			// The delegate is built once and kept in a static field, so every registration gets
			// the same instance.
			if (cb_dispatch == null)
				cb_dispatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispatch);
			return cb_dispatch;
		}

		static void n_Dispatch (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming Java reference with the caller.
			global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dispatch ();
		}

		/// <summary>
		/// Cached per instance because it is looked up from this object's runtime class.
		/// </summary>
		IntPtr id_dispatch;
		public void Dispatch ()
		{
			if (id_dispatch == IntPtr.Zero)
				id_dispatch = JNIEnv.GetMethodID (class_ref, "dispatch", "()V");
			JNIEnv.CallVoidMethod (Handle, id_dispatch);
		}

		static Delegate cb_setDispatchPeriod_I;
		static Delegate GetSetDispatchPeriod_IHandler ()
		{
			if (cb_setDispatchPeriod_I == null)
				cb_setDispatchPeriod_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDispatchPeriod_I);
			return cb_setDispatchPeriod_I;
		}

		static void n_SetDispatchPeriod_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDispatchPeriod (p0);
		}

		IntPtr id_setDispatchPeriod_I;
		public unsafe void SetDispatchPeriod (int p0)
		{
			if (id_setDispatchPeriod_I == IntPtr.Zero)
				id_setDispatchPeriod_I = JNIEnv.GetMethodID (class_ref, "setDispatchPeriod", "(I)V");
			// The int period is passed as the only JValue argument of setDispatchPeriod.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setDispatchPeriod_I, __args);
		}

		static Delegate cb_updateConnectivityStatus_Z;
		static Delegate GetUpdateConnectivityStatus_ZHandler ()
		{
			if (cb_updateConnectivityStatus_Z == null)
				cb_updateConnectivityStatus_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_UpdateConnectivityStatus_Z);
			return cb_updateConnectivityStatus_Z;
		}

		static void n_UpdateConnectivityStatus_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IServiceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateConnectivityStatus (p0);
		}

		IntPtr id_updateConnectivityStatus_Z;
		public unsafe void UpdateConnectivityStatus (bool p0)
		{
			if (id_updateConnectivityStatus_Z == IntPtr.Zero)
				id_updateConnectivityStatus_Z = JNIEnv.GetMethodID (class_ref, "updateConnectivityStatus", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_updateConnectivityStatus_Z, __args);
		}

		/// <summary>
		/// Resolved once when the type is initialized; Validate tests handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/ServiceManager");
	}
}
