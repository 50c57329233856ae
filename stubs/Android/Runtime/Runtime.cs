// Stand-in for the rest of Android's runtime bridge (Android.Runtime) the analytics binding uses:
// JValue, JniHandleOwnership, IJavaObject, RegisterAttribute, JNINativeWrapper, JavaDictionary,
// JavaList. Java objects live in JNIEnv's handle table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	/// <summary>
	/// One argument of a Java call: a primitive or an object handle, in the same 8 bytes.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 8)]
	public struct JValue
	{
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (bool value) { this = default; z = value; }
		public JValue (int value) { this = default; i = value; }
		public JValue (long value) { this = default; j = value; }
		public JValue (IntPtr value) { this = default; l = value; }
		public JValue (IJavaObject value) : this (value == null ? IntPtr.Zero : value.Handle) {}
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer,
		TransferLocalRef,
	}

	public interface IJavaObject
	{
		IntPtr Handle { get; }
	}

	/// <summary>
	/// Names the Java class, method or field a C# member stands for.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Java calls managed code here directly, so a callback needs no wrapping.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JavaDictionary<K, V>
	{
		/// <summary>
		/// A new Java map of the entries; a Java object key or value is put in as the object behind it.
		/// </summary>
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			var map = new Dictionary<object, object> ();
			foreach (var entry in dictionary)
				map [ToJava (entry.Key)] = ToJava (entry.Value);
			return JNIEnv.NewRef (map);
		}

		static object ToJava (object value) => value is IJavaObject o ? JNIEnv.Deref (o.Handle) : value;

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			throw new NotSupportedException ("Java does not call managed code with a map here.");
		}
	}

	public static class JavaList<T> where T : class, IJavaObject
	{
		/// <summary>
		/// A copy of the Java list, each element wrapped.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var list = new List<T> ();
			foreach (var element in (IList) JNIEnv.Deref (handle))
				list.Add (Java.Lang.Object.GetObject<T> (JNIEnv.NewRef (element), JniHandleOwnership.TransferLocalRef));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			return list;
		}
	}
}
