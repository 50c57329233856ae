/*
 * Exposes the static methods of the Java class com/google/analytics/tracking/android/Log to
 * managed code through JNI. Every member resolves the Java class through class_ref, looks up its
 * own static method ID once, and keeps that ID in a static field so later calls skip the lookup.
 * The string-taking methods turn their argument into a JNI local string reference, pass it in a
 * one-slot argument buffer, and release it after the call. SetDebug sends a boolean to setDebug
 * and IsDebugEnabled reads one back from isDebugEnabled. The class keeps no managed state beyond
 * these cached handles.
 */
using System;
using Android.Runtime;

namespace Xamarin.GoogleAnalyticsV2.Tracking {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Log", DoNotGenerateAcw=true)]
	public partial class Log : global::Java.Lang.Object {

		/// <summary>
		/// Method ID for isDebugEnabled; IntPtr.Zero means it has not been looked up yet, so the
		/// first read of the property fills it.
		/// </summary>
		static IntPtr id_isDebugEnabled;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='isDebugEnabled' and count(parameter)=0]"
		public static bool IsDebugEnabled {
			// The JNI signature "()Z" means no parameters and a boolean result; it must match the
			// Java method exactly or the ID lookup fails.
			[Register ("isDebugEnabled", "()Z", "GetIsDebugEnabledHandler")]
			get {
				if (id_isDebugEnabled == IntPtr.Zero)
					id_isDebugEnabled = JNIEnv.GetStaticMethodID (class_ref, "isDebugEnabled", "()Z");
				// The call is made on the class rather than on an instance because the Java method
				// is static, and the JNI boolean arrives as a C# bool.
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isDebugEnabled);
			}
		}

		/// <summary>
		/// Holds the JNI handle for the Java Log class; FindClass receives it by ref, so the first
		/// read of class_ref fills it and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every method ID lookup and static call in this class goes through this property,
				// so the class must resolve before any of them can run.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Log", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class and the managed type of this binding to the Java.Lang.Object
		/// base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Log); }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether the wrapper takes over
		/// that handle; being protected, it leaves the static members as the way in from managed
		/// code.
		/// </summary>
		protected Log (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_d_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='d' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("d", "(Ljava/lang/String;)I", "")]
		public unsafe static int D (string p0)
		{
			// The signature "(Ljava/lang/String;)I" means one String argument and an int result;
			// the lookup runs only while the cached ID is still zero.
			if (id_d_Ljava_lang_String_ == IntPtr.Zero)
				id_d_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "d", "(Ljava/lang/String;)I");
			// Creates a new JNI local reference for the string; this method owns it and must free
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One JValue on the stack holds the argument for this call only, which is why the
				// method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The int from the Java method is returned unchanged.
				return JNIEnv.CallStaticIntMethod  (class_ref, id_d_Ljava_lang_String_, __args);
			} finally {
				// Runs even when the call throws, so repeated logging does not pile up local
				// references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_dDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='dDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("dDebug", "(Ljava/lang/String;)I", "")]
		public unsafe static int DDebug (string p0)
		{
			// Same steps as D against dDebug; each wrapper pairs its own ID field with one Java
			// name, so both must change together.
			if (id_dDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_dDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "dDebug", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_dDebug_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_e_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='e' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("e", "(Ljava/lang/String;)I", "")]
		public unsafe static int E (string p0)
		{
			// Same steps as D, aimed at the Java method e.
			if (id_e_Ljava_lang_String_ == IntPtr.Zero)
				id_e_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "e", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_e_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_eDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='eDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("eDebug", "(Ljava/lang/String;)I", "")]
		public unsafe static int EDebug (string p0)
		{
			// Same steps as D, aimed at eDebug with its own cached ID.
			if (id_eDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_eDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "eDebug", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_eDebug_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_i_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='i' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("i", "(Ljava/lang/String;)I", "")]
		public unsafe static int I (string p0)
		{
			if (id_i_Ljava_lang_String_ == IntPtr.Zero)
				id_i_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "i", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_i_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_iDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='iDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("iDebug", "(Ljava/lang/String;)I", "")]
		public unsafe static int IDebug (string p0)
		{
			if (id_iDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_iDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "iDebug", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_iDebug_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		public unsafe static void SetDebug (bool p0)
		{
			// No string is converted here, so nothing needs freeing and no try/finally is
			// required; the boolean goes straight into the JValue.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetStaticMethodID (class_ref, "setDebug", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A void static call, so nothing comes back from Java.
			JNIEnv.CallStaticVoidMethod (class_ref, id_setDebug_Z, __args);
		}

		static IntPtr id_v_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='v' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("v", "(Ljava/lang/String;)I", "")]
		public unsafe static int V (string p0)
		{
			// Same pattern as D for the Java method v.
			if (id_v_Ljava_lang_String_ == IntPtr.Zero)
				id_v_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "v", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_v_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_vDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='vDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("vDebug", "(Ljava/lang/String;)I", "")]
		public unsafe static int VDebug (string p0)
		{
			if (id_vDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_vDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "vDebug", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_vDebug_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_w_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='w' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("w", "(Ljava/lang/String;)I", "")]
		public unsafe static int W (string p0)
		{
			// Same pattern as D for the Java method w; the ID is cached in
			// id_w_Ljava_lang_String_.
			if (id_w_Ljava_lang_String_ == IntPtr.Zero)
				id_w_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "w", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_w_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_wDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='wDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("wDebug", "(Ljava/lang/String;)I", "")]
		public unsafe static int WDebug (string p0)
		{
			// Same pattern as D for wDebug, again with its own ID field and a local string
			// reference freed in finally.
			if (id_wDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_wDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "wDebug", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallStaticIntMethod  (class_ref, id_wDebug_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
