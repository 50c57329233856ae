/*
 * Wraps a Java object that implements the ExceptionParser interface so managed code can call its
 * getDescription. It also holds the path by which a Java call to getDescription reaches a managed
 * implementation. The constructor checks the handle, then keeps the object's concrete class as a
 * global reference for method lookups until Dispose releases it. Outgoing calls turn the string
 * into a Java string and back. Incoming calls pass through a cached delegate to n_GetDescription.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Xamarin.GoogleAnalyticsV2.Tracking {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ExceptionParser']"
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/ExceptionParser", DoNotGenerateAcw=true)]
	internal class IExceptionParserInvoker : Java.Lang.Object, global::Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParser {
		IntPtr class_ref;

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/ExceptionParser");

		public static new global::Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParser GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParser> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException, naming the object's real Java class, when the object does
		/// not implement the interface. It runs before the base constructor takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.ExceptionParser"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes the field, so a second Dispose skips the
		/// delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExceptionParserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps the object's concrete class rather than the interface, so method IDs come from
			// the class that implements them. The local reference is freed once the global one
			// exists.
			IntPtr local_ref = JNIEnv.GetObjectClass (this.Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IExceptionParserInvoker); }
		}


		static Delegate cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_);
			return cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Java-to-managed entry. The JNI references belong to the caller, hence DoNotTransfer. The
		/// managed result goes back to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParser __this = global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			Throwable p1 = global::Java.Lang.Object.GetObject<Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetDescription (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		public unsafe string GetDescription (string p0, global::Java.Lang.Throwable p1)
		{
			// Cached per instance, because class_ref can differ from one implementing class to the
			// next.
			if (id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef lets GetString free the returned Java string after copying it. The
			// argument string is deleted by hand once the call is done.
			var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}
	}
}
