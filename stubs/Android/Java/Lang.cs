// Stand-in for the Java base types as Android's runtime binds them (Java.Lang): Object, the managed
// wrapper of a Java object behind a handle of JNIEnv's table, plus Throwable, Integer and Long.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		/// <summary>
		/// An object made in C# is its own Java object, under a new handle.
		/// </summary>
		public Object ()
		{
			handle = JNIEnv.NewPeer (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JNIEnv.Bind (this, value, transfer);
		}

		/// <summary>
		/// The wrapper already made for the Java object, or a new one (for an interface, its invoker).
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T> (handle, transfer);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T> (handle, transfer);

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
			JNIEnv.Unbind (this, handle);
			handle = IntPtr.Zero;
		}
	}

	public class Throwable : Object
	{
		protected Throwable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public sealed class Integer : Object
	{
		public Integer (int value) : base (JNIEnv.NewRef (value), JniHandleOwnership.TransferLocalRef) {}
	}

	public sealed class Long : Object
	{
		public Long (long value) : base (JNIEnv.NewRef (value), JniHandleOwnership.TransferLocalRef) {}

		public static implicit operator Long (long value) => new Long (value);
	}
}
