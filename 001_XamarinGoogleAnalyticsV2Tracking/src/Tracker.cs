/*
 * Wraps the Java Tracker object of the analytics library so managed code can call trackEvent,
 * setCustomDimensionsAndMetrics and sendView through JNI. Each wrapper turns its arguments into
 * JNI local references and packs them into a JValue array on the stack. It looks up the Java
 * method ID on first use and caches it, calls the method on the wrapped Handle, and then deletes
 * the local references it made. The class handle and the method IDs are static, so every Tracker
 * instance shares them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.GoogleAnalyticsV2.Tracking {

	// Java class com.google.analytics.tracking.android.Tracker: sends events and screen views for one tracking ID.
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Tracker", DoNotGenerateAcw=true)]
	public partial class Tracker : global::Java.Lang.Object {

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref and reused after that, since
		/// FindClass takes it by ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Tracker", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide how each call dispatches. When the instance's
		/// runtime type is Tracker itself, the call is virtual. Otherwise it is a nonvirtual call
		/// into this Java class, so a managed subclass reaches the Java implementation rather than
		/// re-entering its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Tracker); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the handle's reference.
		/// </summary>
		protected Tracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		/// <summary>
		/// The value may be null; an int converts to Java.Lang.Long.
		/// </summary>
		[Register ("trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V", "")]
		public virtual unsafe void TrackEvent (string category, string action, string label, global::Java.Lang.Long value)
		{
			IntPtr native_p0 = JNIEnv.NewString (category);
			IntPtr native_p1 = JNIEnv.NewString (action);
			IntPtr native_p2 = JNIEnv.NewString (label);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// The Long is passed as its own handle, so unlike the three strings it gets no
				// local reference to delete.
				__args [3] = new JValue (value);
				if (id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
					id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V");
				// In the subclass branch the method ID is looked up again on every call, since
				// that lookup is not stored.
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V"), __args);
			} finally {
				// Runs even if the Java call throws, so the local references made for the strings
				// are released either way.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static IntPtr id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_;
		/// <summary>
		/// The dimensions and metrics go out with the tracker's next hit.
		/// </summary>
		[Register ("setCustomDimensionsAndMetrics", "(Ljava/util/Map;Ljava/util/Map;)V", "")]
		public virtual unsafe void SetCustomDimensionsAndMetrics (IDictionary<global::Java.Lang.Integer, string> dimensions, IDictionary<global::Java.Lang.Integer, global::Java.Lang.Long> metrics)
		{
			// Both dictionaries become java.util.Map local references, which the finally block
			// deletes.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (dimensions);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Java.Lang.Long>.ToLocalJniHandle (metrics);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				if (id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ == IntPtr.Zero)
					id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setCustomDimensionsAndMetrics", "(Ljava/util/Map;Ljava/util/Map;)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomDimensionsAndMetrics", "(Ljava/util/Map;Ljava/util/Map;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_sendView_Ljava_lang_String_;
		[Register ("sendView", "(Ljava/lang/String;)V", "")]
		public virtual unsafe void SendView (string screenName)
		{
			IntPtr native_p0 = JNIEnv.NewString (screenName);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (id_sendView_Ljava_lang_String_ == IntPtr.Zero)
					id_sendView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendView", "(Ljava/lang/String;)V");
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendView_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendView", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
