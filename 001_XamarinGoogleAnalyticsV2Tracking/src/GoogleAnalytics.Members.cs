/*
 * Binds the Java GoogleAnalytics class. Each call resolves a JNI method ID, caches it, packs its
 * arguments as JValue entries and calls into Java on the object's handle, wrapping returned
 * objects as managed Tracker or GoogleAnalytics instances. Every virtual member also has a static
 * handler that builds, once, a delegate to an n_ method; that delegate is how a Java call reaches
 * the managed member and any managed override. GetInstance is the static entry point. The nested
 * IAppOptOutCallback interface and its invoker type the callback given to RequestAppOptOut.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Xamarin.GoogleAnalyticsV2.Tracking {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics", DoNotGenerateAcw=true)]
	public partial class GoogleAnalytics : global::Java.Lang.Object {

		/// <summary>
		/// Filled by the FindClass call in class_ref on first use. Later reads return the cached
		/// class, so every static method-ID lookup shares one class handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide how each call is made. When the runtime type is
		/// exactly GoogleAnalytics, the cached ID is called virtually. Otherwise the call is made
		/// nonvirtually on this Java class, so a managed subclass that overrides a member and calls
		/// base runs the Java implementation instead of being routed back into its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GoogleAnalytics); }
		}

		/// <summary>
		/// Used to wrap an existing Java object. The transfer value says whether the wrapper takes
		/// over the reference or makes its own.
		/// </summary>
		protected GoogleAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}


		static Delegate cb_getDefaultTracker;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the getter's Register attribute. The delegate to n_GetDefaultTracker
		/// is built on first request and reused after that.
		/// </summary>
		static Delegate GetGetDefaultTrackerHandler ()
		{
			if (cb_getDefaultTracker == null)
				cb_getDefaultTracker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTracker);
			return cb_getDefaultTracker;
		}

		/// <summary>
		/// Runs when Java calls getDefaultTracker on a managed peer. It finds the managed object
		/// without taking the reference, reads the virtual DefaultTracker, and hands Java a fresh
		/// local reference to the result.
		/// </summary>
		static IntPtr n_GetDefaultTracker (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTracker);
		}
#pragma warning restore 0169

		static Delegate cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		static Delegate GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Java calls to setDefaultTracker on a managed peer end here. The tracker argument is
		/// wrapped without taking ownership of the caller's reference, then goes through the
		/// virtual setter.
		/// </summary>
		static void n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker p0 = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultTracker = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both IDs are resolved from class_ref, the Java GoogleAnalytics class, so a single static
		/// cache serves every instance.
		/// </summary>
		static IntPtr id_getDefaultTracker;
		static IntPtr id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getDefaultTracker' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDefaultTracker' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Tracker']]"
		public virtual unsafe global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker DefaultTracker {
			[Register ("getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;", "GetGetDefaultTrackerHandler")]
			get {
				try {
					if (id_getDefaultTracker == IntPtr.Zero)
						id_getDefaultTracker = JNIEnv.GetMethodID (class_ref, "getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;");
					// The returned local reference is handed to the wrapper with TransferLocalRef,
					// so no separate delete is needed. On the subclass path the method ID is
					// looked up again on every call instead of being cached.
					if (this.GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
			set {
				try {
					// The argument array is filled before the method ID is resolved. Its one
					// JValue carries the tracker's Java handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
						id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
					if (this.GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_isDebugEnabled;
#pragma warning disable 0169
		static Delegate GetIsDebugEnabledHandler ()
		{
			if (cb_isDebugEnabled == null)
				cb_isDebugEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebugEnabled);
			return cb_isDebugEnabled;
		}

		/// <summary>
		/// Java-to-managed entry for isDebugEnabled. The boolean result goes back by value, so no
		/// reference is created.
		/// </summary>
		static bool n_IsDebugEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDebugEnabled;
		}
#pragma warning restore 0169

		static IntPtr id_isDebugEnabled;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='isDebugEnabled' and count(parameter)=0]"
		public virtual bool IsDebugEnabled {
			[Register ("isDebugEnabled", "()Z", "GetIsDebugEnabledHandler")]
			get {
				try {
					if (id_isDebugEnabled == IntPtr.Zero)
						id_isDebugEnabled = JNIEnv.GetMethodID (class_ref, "isDebugEnabled", "()Z");
					// CallBooleanMethod returns the Java boolean directly as a bool, so this
					// getter has nothing to release.
					if (this.GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isDebugEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDebugEnabled", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		static Delegate GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Java calls to closeTracker on a managed peer land here and pass through the virtual
		/// CloseTracker, so a managed override sees them.
		/// </summary>
		static void n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker p0 = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (p0);
		}
#pragma warning restore 0169

		static IntPtr id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='closeTracker' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Tracker']]"
		[Register ("closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
		public virtual unsafe void CloseTracker (global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker p0)
		{
			try {
				// The tracker travels as its Java handle. The method ID is static because it is
				// resolved on class_ref, not on a per-object class.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
					id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V"), __args);
			} finally {
			}
		}

		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;", "")]
		public static unsafe global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics GetInstance (global::Android.Content.Context p0)
		{
			// A static call. The ID comes from GetStaticMethodID and the call goes to the class
			// itself, so there is no virtual or nonvirtual choice and no handler, which matches
			// the empty connector in the Register attribute.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
					id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;");
				return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getTracker_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetTracker_Ljava_lang_String_Handler ()
		{
			if (cb_getTracker_Ljava_lang_String_ == null)
				cb_getTracker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTracker_Ljava_lang_String_);
			return cb_getTracker_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed one, calls the virtual GetTracker, and returns a
		/// new local reference to Java.
		/// </summary>
		static IntPtr n_GetTracker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetTracker (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getTracker_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getTracker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;", "GetGetTracker_Ljava_lang_String_Handler")]
		public virtual unsafe global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker GetTracker (string p0)
		{
			// The Java string is made before the try, so the finally block deletes it whether the
			// call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (id_getTracker_Ljava_lang_String_ == IntPtr.Zero)
					id_getTracker_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;");
				global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker __ret;
				// Either path wraps the returned tracker with TransferLocalRef. The argument
				// string is still deleted in finally after the wrapper exists.
				if (this.GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getTracker_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Tracker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
#pragma warning disable 0169
		static Delegate GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler ()
		{
			if (cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == null)
				cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_);
			return cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		}

		/// <summary>
		/// The callback argument is wrapped as IAppOptOutCallback. An object without a managed peer
		/// gets IAppOptOutCallbackInvoker, the invoker named in the interface's Register attribute.
		/// </summary>
		static void n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback p0 = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RequestAppOptOut (p0);
		}
#pragma warning restore 0169

		static IntPtr id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='requestAppOptOut' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback']]"
		[Register ("requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V", "GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler")]
		public virtual unsafe void RequestAppOptOut (global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback p0)
		{
			try {
				JValue* __args = stackalloc JValue [1];
				// Only the callback's Java handle crosses to Java. The interface extends
				// IJavaObject, so every implementation has one.
				__args [0] = new JValue (p0);
				if (id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == IntPtr.Zero)
					id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNIEnv.GetMethodID (class_ref, "requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_sendHit_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSendHit_Ljava_util_Map_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_ == null)
				cb_sendHit_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendHit_Ljava_util_Map_);
			return cb_sendHit_Ljava_util_Map_;
		}

		static void n_SendHit_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle presents the caller's Java Map as a string dictionary without taking
			// ownership of the reference.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendHit (p0);
		}
#pragma warning restore 0169

		static IntPtr id_sendHit_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='sendHit' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("sendHit", "(Ljava/util/Map;)V", "GetSendHit_Ljava_util_Map_Handler")]
		public virtual unsafe void SendHit (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			// The managed dictionary becomes a Java Map local reference before the try, so the
			// finally block releases it even when the call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (id_sendHit_Ljava_util_Map_ == IntPtr.Zero)
					id_sendHit_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;)V");
				// On the subclass path the sendHit method ID is resolved from ThresholdClass on
				// each call. The cached static is used only for the exact type.
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendHit_Ljava_util_Map_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendHit", "(Ljava/util/Map;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setAppOptOut_Z;
#pragma warning disable 0169
		static Delegate GetSetAppOptOut_ZHandler ()
		{
			if (cb_setAppOptOut_Z == null)
				cb_setAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAppOptOut_Z);
			return cb_setAppOptOut_Z;
		}

		/// <summary>
		/// The boolean arrives by value, so only the JNI this reference needs wrapping.
		/// </summary>
		static void n_SetAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAppOptOut (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setAppOptOut_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAppOptOut", "(Z)V", "GetSetAppOptOut_ZHandler")]
		public virtual unsafe void SetAppOptOut (bool p0)
		{
			try {
				JValue* __args = stackalloc JValue [1];
				// JValue carries the bool as a Java boolean. The call passes no object arguments,
				// so nothing is deleted afterwards.
				__args [0] = new JValue (p0);
				if (id_setAppOptOut_Z == IntPtr.Zero)
					id_setAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "setAppOptOut", "(Z)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAppOptOut_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAppOptOut", "(Z)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setDebug_Z;
#pragma warning disable 0169
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebug (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
		public virtual unsafe void SetDebug (bool p0)
		{
			// Same pattern as SetAppOptOut: one boolean argument, the ID cached on first use, and
			// the nonvirtual path for managed subclasses.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (id_setDebug_Z == IntPtr.Zero)
					id_setDebug_Z = JNIEnv.GetMethodID (class_ref, "setDebug", "(Z)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDebug_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDebug", "(Z)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/interface[@name='AppOptOutCallback']"
		[Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", "", "Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics/IAppOptOutCallbackInvoker")]
		public interface IAppOptOutCallback : IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/interface[@name='AppOptOutCallback']/method[@name='reportAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("reportAppOptOut", "(Z)V", "GetReportAppOptOut_ZHandler:Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics/IAppOptOutCallbackInvoker, AnalyticsV2")]
			void ReportAppOptOut (bool p0);

		}

		/// <summary>
		/// Wraps a Java object that implements AppOptOutCallback and has no managed peer, so
		/// managed code can call reportAppOptOut on it. Like the GoogleAnalytics binding, it uses a
		/// class for method lookups, but here that class belongs to each instance.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", DoNotGenerateAcw=true)]
		internal class IAppOptOutCallbackInvoker : global::Java.Lang.Object, global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback {
			IntPtr class_ref;

			/// <summary>
			/// Looked up once. Validate checks every incoming handle against this interface class.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback");

			public static new global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback> (handle, transfer);
			}

			/// <summary>
			/// Rejects a handle whose object does not implement AppOptOutCallback, throwing
			/// InvalidCastException that names its real class. It runs before the base constructor
			/// stores the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference and zeroes it, so repeated Dispose calls skip
			/// the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAppOptOutCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The concrete class is promoted to a global reference because the local one from
				// GetObjectClass is freed at once and could not be used after this constructor.
				IntPtr local_ref = JNIEnv.GetObjectClass (this.Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAppOptOutCallbackInvoker); }
			}


			static Delegate cb_reportAppOptOut_Z;
#pragma warning disable 0169
			/// <summary>
			/// Connector named by the interface method's Register attribute. The delegate is built
			/// once and reused.
			/// </summary>
			static Delegate GetReportAppOptOut_ZHandler ()
			{
				if (cb_reportAppOptOut_Z == null)
					cb_reportAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ReportAppOptOut_Z);
				return cb_reportAppOptOut_Z;
			}

			/// <summary>
			/// Entry for Java calls to reportAppOptOut on a managed implementation. It finds the
			/// managed object for the JNI this and passes the boolean on.
			/// </summary>
			static void n_ReportAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.GoogleAnalytics.IAppOptOutCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ReportAppOptOut (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached per instance because class_ref is this object's own class, and another
			/// implementing class needs its own method ID.
			/// </summary>
			IntPtr id_reportAppOptOut_Z;
			public unsafe void ReportAppOptOut (bool p0)
			{
				if (id_reportAppOptOut_Z == IntPtr.Zero)
					id_reportAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "reportAppOptOut", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Always a virtual call. Unlike the GoogleAnalytics members, there is no
				// ThresholdType check, so the Java object's own reportAppOptOut runs.
				JNIEnv.CallVoidMethod  (Handle, id_reportAppOptOut_Z, __args);
			}

		}

	}
}
