// Stand-in for Android's JNI environment (Android.Runtime.JNIEnv): there is no Java VM here, so every
// Java object is a plain C# object kept in a table of handles. Classes are found by their Java name
// among the types of this assembly that carry [Register("java/name")] (the C# replacement of the
// analytics SDK in Analytics/); a method is found by class, name and signature and called by
// reflection, its arguments read from the JValue array as the signature says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		sealed class JavaClass
		{
			public string Name;
			public Type Type;	// null for a class this assembly has no replacement for
		}

		sealed class JavaMethod
		{
			public MethodBase Method;
			public string Signature;
		}

		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, Java.Lang.Object> peers = new Dictionary<object, Java.Lang.Object> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly List<JavaMethod> methods = new List<JavaMethod> ();
		static readonly Dictionary<(IntPtr, string, string, bool), IntPtr> methodIds = new Dictionary<(IntPtr, string, string, bool), IntPtr> ();
		static Dictionary<string, Type> registered;
		static long lastHandle;

		// ---- the handle table

		internal static IntPtr NewRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate) {
				var handle = new IntPtr (++lastHandle);
				refs [handle] = value;
				return handle;
			}
		}

		internal static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (!refs.TryGetValue (handle, out var value))
					throw new ArgumentException ("No Java object has handle " + handle + ".");
				return value;
			}
		}

		public static IntPtr NewGlobalRef (IntPtr handle) => NewRef (Deref (handle));

		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (gate)
				refs.Remove (handle);
		}

		public static void DeleteGlobalRef (IntPtr handle) => DeleteLocalRef (handle);

		public static IntPtr NewString (string value) => NewRef (value);

		public static string GetString (IntPtr handle, JniHandleOwnership transfer)
		{
			var value = (string) Deref (handle);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			return value;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : NewGlobalRef (value.Handle);

		// ---- managed wrappers (Java.Lang.Object) of Java objects

		/// <summary>
		/// A managed object made in C# (a Context, a callback) is its own Java object.
		/// </summary>
		internal static IntPtr NewPeer (Java.Lang.Object peer) => NewRef (peer);

		/// <summary>
		/// Gives a wrapper its own handle to the object behind <paramref name="handle"/> and remembers the
		/// wrapper for that object, so GetObject hands the same wrapper back.
		/// </summary>
		internal static IntPtr Bind (Java.Lang.Object wrapper, IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return IntPtr.Zero;
			if (transfer != JniHandleOwnership.TransferLocalRef)
				handle = NewGlobalRef (handle);
			var target = Deref (handle);
			if (target != wrapper)
				lock (gate)
					peers [target] = wrapper;
			return handle;
		}

		internal static void Unbind (Java.Lang.Object wrapper, IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			var target = Deref (handle);
			lock (gate) {
				if (peers.TryGetValue (target, out var w) && w == wrapper)
					peers.Remove (target);
			}
			DeleteGlobalRef (handle);
		}

		internal static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var target = Deref (handle);
			Java.Lang.Object known;
			lock (gate)
				known = target as Java.Lang.Object ?? (peers.TryGetValue (target, out var w) ? w : null);
			if (known is T same) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteLocalRef (handle);
				return same;
			}
			// An interface is wrapped by its invoker, named after it.
			var type = typeof (T).IsInterface ? typeof (T).Assembly.GetType (typeof (T).FullName + "Invoker", true) : typeof (T);
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions,
					null, new object [] { handle, transfer }, null);
		}

		// ---- classes

		static string RegisteredName (Type type) => type.GetCustomAttribute<RegisterAttribute> (false)?.Name;

		static string ClassName (object value)
		{
			switch (value) {
			case string _: return "java/lang/String";
			case int _: return "java/lang/Integer";
			case long _: return "java/lang/Long";
			case IDictionary _: return "java/util/HashMap";
			case IList _: return "java/util/ArrayList";
			}
			// A type made in C# (a Context, a callback) gets a class named after it.
			return RegisteredName (value.GetType ()) ?? value.GetType ().FullName.Replace ('.', '/').Replace ('+', '$');
		}

		static IntPtr FindClass (string name, Type type)
		{
			lock (gate) {
				if (classes.TryGetValue (name, out var known))
					return known;
				if (type == null) {
					registered ??= typeof (JNIEnv).Assembly.GetTypes ().Where (t => RegisteredName (t) != null).ToDictionary (RegisteredName);
					registered.TryGetValue (name, out type);
				}
				return classes [name] = NewRef (new JavaClass { Name = name, Type = type });
			}
		}

		/// <summary>
		/// Always the same handle for the same class; a class with no replacement here is still found
		/// (its methods are not).
		/// </summary>
		public static IntPtr FindClass (string className) => FindClass (className, (Type) null);

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var value = Deref (jobject);
			return NewGlobalRef (FindClass (ClassName (value), value.GetType ()));
		}

		public static string GetClassNameFromInstance (IntPtr jobject) => ClassName (Deref (jobject)).Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass)
		{
			var value = Deref (jobject);
			var cls = (JavaClass) Deref (jclass);
			if (cls.Type != null)
				return cls.Type.IsInstanceOfType (value);
			return ClassName (value) == cls.Name || value.GetType ().GetInterfaces ().Any (i => RegisteredName (i) == cls.Name);
		}

		// ---- methods

		static IntPtr GetMethodID (IntPtr jclass, string name, string sig, bool isStatic)
		{
			lock (gate) {
				if (methodIds.TryGetValue ((jclass, name, sig, isStatic), out var known))
					return known;
			}
			var cls = (JavaClass) Deref (jclass);
			var method = cls.Type == null ? null : FindMethod (cls.Type, name, sig, isStatic);
			if (method == null)
				throw new MissingMethodException ("No method " + name + sig + " in Java class " + cls.Name + ".");
			lock (gate) {
				methods.Add (new JavaMethod { Method = method, Signature = sig });
				return methodIds [(jclass, name, sig, isStatic)] = new IntPtr (methods.Count);
			}
		}

		/// <summary>
		/// A C# type standing in for a Java class names its methods as Java does; a managed object
		/// handed to Java (a callback) is found by the [Register] on its interface methods.
		/// </summary>
		static MethodBase FindMethod (Type type, string name, string sig, bool isStatic)
		{
			int arity = ParameterKinds (sig).Count;
			if (name == "<init>")
				return type.GetConstructors ().FirstOrDefault (c => c.GetParameters ().Length == arity);
			var flags = BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			var all = type.GetMethods (flags).Concat (type.GetInterfaces ().SelectMany (i => i.GetMethods ()));
			return all.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == name && r.Signature == sig)
				?? all.FirstOrDefault (m => m.Name == name && m.IsPublic && m.GetParameters ().Length == arity);
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature, false);

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature, true);

		static List<char> ParameterKinds (string sig)
		{
			var kinds = new List<char> ();
			for (int i = 1; sig [i] != ')'; i++) {
				char kind = sig [i];
				while (sig [i] == '[')
					i++;
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
				kinds.Add (kind == '[' ? 'L' : kind);
			}
			return kinds;
		}

		/// <summary>
		/// Calls a Java method on the object (or class, for a static one) and gives back its result:
		/// a new local reference for an object, the value itself for a primitive.
		/// </summary>
		static unsafe object Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			JavaMethod method;
			lock (gate)
				method = methods [(int) jmethod - 1];
			var kinds = ParameterKinds (method.Signature);
			var args = new object [kinds.Count];
			for (int i = 0; i < args.Length; i++)
				args [i] = kinds [i] switch { 'Z' => parms [i].z, 'I' => parms [i].i, 'J' => parms [i].j, _ => Deref (parms [i].l) };
			var flags = BindingFlags.DoNotWrapExceptions;
			if (method.Method is ConstructorInfo ctor)
				return NewRef (ctor.Invoke (flags, null, args, null));
			var result = method.Method.Invoke (method.Method.IsStatic ? null : Deref (jobject), flags, null, args, null);
			char returns = method.Signature [method.Signature.IndexOf (')') + 1];
			return returns == 'L' || returns == '[' ? NewRef (result) : result;
		}

		/// <summary>
		/// For the Java side (Analytics/): calls a Java method on an object it was handed, which may be
		/// a managed object (a callback).
		/// </summary>
		internal static object CallJava (object target, string name, string sig, params object [] args)
		{
			return FindMethod (target.GetType (), name, sig, false).Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => (IntPtr) Call (IntPtr.Zero, constructorId, constructorParameters);

		/// <summary>
		/// The object is made whole by StartCreateInstance; nothing is left to do.
		/// </summary>
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			var jclass = FindClass (RegisteredName (type));
			return StartCreateInstance (jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) { unsafe { return (IntPtr) Call (jobject, jmethod, null); } }
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr) Call (jobject, jmethod, parms);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallObjectMethod (jobject, jmethod);
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallObjectMethod (jobject, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { unsafe { Call (jobject, jmethod, null); } }
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, parms);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) { unsafe { return (bool) Call (jobject, jmethod, null); } }
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallBooleanMethod (jobject, jmethod);
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) { unsafe { return (long) Call (jobject, jmethod, null); } }
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (IntPtr) Call (IntPtr.Zero, jmethod, parms);
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod) { unsafe { return (bool) Call (IntPtr.Zero, jmethod, null); } }
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (int) Call (IntPtr.Zero, jmethod, parms);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (IntPtr.Zero, jmethod, parms);
	}
}
