/*
 * Exposes a Java transaction record, its line items and the builders that create them to C#,
 * forwarding each member to the matching Java method over JNI. Each wrapper class finds its Java
 * class through class_ref and keeps the result in java_class_handle, and each method and getter
 * caches its Java method ID in a static field on first use. A caller constructs
 * Transaction.Builder with a string and a long, chains setters, and calls Build to get a
 * Transaction. Items are built the same way through Transaction.Item.Builder and attached with
 * AddItem. Getters convert Java strings, longs and lists back to managed values.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace Xamarin.GoogleAnalyticsV2.Tracking
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction", DoNotGenerateAcw=true)]
	public sealed class Transaction : global::Java.Lang.Object {

		/// <summary>
		/// Passed by ref to JNIEnv.FindClass in class_ref, so the class lookup result is stored
		/// here and reused by later calls instead of being looked up again.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps the Java transaction builder. The constructor creates the Java object, each setter
		/// forwards one value and returns a Builder for chaining, and Build turns the accumulated
		/// state into a Transaction wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

			internal static IntPtr java_class_handle;

			/// <summary>
			/// Hides the base class_ref so that every JNI lookup in this nested class resolves
			/// against the builder's Java class rather than the outer Transaction class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
			/// managed type this wrapper binds, keeping this wrapper's calls on the builder class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps an existing Java reference instead of creating a new object; GetObject uses
			/// this path when a setter returns a builder, and transfer decides whether the wrapper
			/// takes over the reference.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Method ID of the (String, long) Java constructor, looked up once and then reused by
			/// the exact-type creation path below.
			/// </summary>
			static IntPtr id_ctor_Ljava_lang_String_J;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/constructor[@name='Transaction.Builder' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
			[Register (".ctor", "(Ljava/lang/String;J)V", "")]
			public unsafe Builder (string p0, long p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor was given IntPtr.Zero, so a nonzero Handle here means a
				// Java object is already bound, and the constructor returns without creating a
				// second one.
				if (Handle != IntPtr.Zero)
					return;

				// NewString makes a Java string local reference from p0; the finally block deletes
				// it whether construction succeeds or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// Argument slots follow the JNI signature "(Ljava/lang/String;J)V": slot 0
					// holds the string reference and slot 1 holds the long.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (p1);
					if (GetType () != typeof (Builder)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;J)V", __args),
								JniHandleOwnership.TransferLocalRef);
						// StartCreateInstance yields the new object's local reference, which
						// SetHandle takes over through TransferLocalRef; FinishCreateInstance then
						// runs the constructor on that Handle with the same arguments.
						JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;J)V", __args);
						return;
					}

					// Resolves the constructor ID against class_ref only on the first
					// construction; later constructions reuse the cached ID.
					if (id_ctor_Ljava_lang_String_J == IntPtr.Zero)
						id_ctor_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;J)V");
					// TransferLocalRef makes this wrapper the owner of the returned reference, so
					// it must not be deleted here the way native_p0 is.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_J, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_J, __args);
				} finally {
					// Only the temporary Java string reference is released here; the builder's own
					// Handle stays owned by the wrapper.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached method ID for build(), resolved once on the first Build call.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/google/analytics/tracking/android/Transaction;", "")]
			public Transaction Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/google/analytics/tracking/android/Transaction;");
				// CallObjectMethod returns a local reference to the Java Transaction; GetObject
				// wraps it as a Transaction and, through TransferLocalRef, takes ownership so the
				// caller has nothing to release.
				return global::Java.Lang.Object.GetObject<Transaction> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached method ID for setAffiliation, resolved once on first use.
			/// </summary>
			static IntPtr id_setAffiliation_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/method[@name='setAffiliation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAffiliation", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe Transaction.Builder SetAffiliation (string p0)
			{
				if (id_setAffiliation_Ljava_lang_String_ == IntPtr.Zero)
					id_setAffiliation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAffiliation", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// The string is converted to a Java local reference for the call and deleted in
				// finally, so repeated setter calls do not pile up local references.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The Java setter returns a builder; wrapping that return value as a Builder
					// is what makes call chaining work from C#.
					return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setAffiliation_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached method ID for setCurrencyCode, resolved once on first use.
			/// </summary>
			static IntPtr id_setCurrencyCode_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/method[@name='setCurrencyCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCurrencyCode", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe Transaction.Builder SetCurrencyCode (string p0)
			{
				if (id_setCurrencyCode_Ljava_lang_String_ == IntPtr.Zero)
					id_setCurrencyCode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCurrencyCode", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// Same string handling as SetAffiliation: create a local reference, pass it, then
				// delete it in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Returns a Builder wrapping the Java method's return value so calls can be
					// chained.
					return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setCurrencyCode_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached method ID for setShippingCostInMicros, resolved once on first use.
			/// </summary>
			static IntPtr id_setShippingCostInMicros_J;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/method[@name='setShippingCostInMicros' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setShippingCostInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe Transaction.Builder SetShippingCostInMicros (long p0)
			{
				if (id_setShippingCostInMicros_J == IntPtr.Zero)
					id_setShippingCostInMicros_J = JNIEnv.GetMethodID (class_ref, "setShippingCostInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// A long crosses JNI by value, so there is no reference to create or delete and no
				// try/finally is needed.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Returns a Builder wrapping the Java method's return value so calls can be
				// chained.
				return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setShippingCostInMicros_J, __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached method ID for setTotalTaxInMicros, resolved once on first use.
			/// </summary>
			static IntPtr id_setTotalTaxInMicros_J;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Builder']/method[@name='setTotalTaxInMicros' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setTotalTaxInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe Transaction.Builder SetTotalTaxInMicros (long p0)
			{
				if (id_setTotalTaxInMicros_J == IntPtr.Zero)
					id_setTotalTaxInMicros_J = JNIEnv.GetMethodID (class_ref, "setTotalTaxInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// The long p0 is passed by value in the single argument slot, so there is no
				// cleanup step.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Returns a Builder wrapping the Java method's return value so calls can be
				// chained.
				return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setTotalTaxInMicros_J, __args), JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// Read-only wrapper for one transaction line item. Instances come from Item.Builder.Build
		/// or from the Items list of a Transaction, and every property reads its value from the
		/// Java object on each access.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Item", DoNotGenerateAcw=true)]
		public sealed class Item : global::Java.Lang.Object {

			/// <summary>
			/// Holds the Java class for Item, filled by FindClass through the ref in this class's
			/// class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// Builds an Item from four constructor values, with SetProductCategory as its single
			/// optional setter and Build returning the finished Item wrapper.
			/// </summary>
			[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Item$Builder", DoNotGenerateAcw=true)]
			public sealed class Builder : global::Java.Lang.Object {

				internal static IntPtr java_class_handle;

				/// <summary>
				/// Hides the outer class_ref so this builder's lookups resolve against the nested
				/// Item builder Java class.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Item$Builder", ref java_class_handle);
					}
				}

				/// <summary>
				/// Binds this wrapper to the Item builder Java class for the base class's JNI
				/// handling.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (Builder); }
				}

				/// <summary>
				/// Wraps an existing Java builder reference, as happens when SetProductCategory
				/// returns the builder.
				/// </summary>
				internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Method ID of the (String, String, long, long) constructor, cached after the
				/// first exact-type construction.
				/// </summary>
				static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_JJ;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item.Builder']/constructor[@name='Transaction.Item.Builder' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
				[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;JJ)V", "")]
				public unsafe Builder (string p0, string p1, long p2, long p3)
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A Java object is already bound, so no second instance is created.
					if (Handle != IntPtr.Zero)
						return;

					// Both strings become Java local references before the try block; the finally
					// block deletes both once construction ends.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					IntPtr native_p1 = JNIEnv.NewString (p1);
					try {
						// Slot order must match "(Ljava/lang/String;Ljava/lang/String;JJ)V": p0
						// and p1 as string references, then p2 and p3 as longs.
						JValue* __args = stackalloc JValue [4];
						__args [0] = new JValue (native_p0);
						__args [1] = new JValue (native_p1);
						__args [2] = new JValue (p2);
						__args [3] = new JValue (p3);
						if (GetType () != typeof (Builder)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;JJ)V", __args),
									JniHandleOwnership.TransferLocalRef);
							// FinishCreateInstance runs the four-argument constructor on the
							// object bound by SetHandle.
							JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;JJ)V", __args);
							return;
						}

						// The constructor ID is resolved against class_ref only the first time;
						// later builders reuse it.
						if (id_ctor_Ljava_lang_String_Ljava_lang_String_JJ == IntPtr.Zero)
							id_ctor_Ljava_lang_String_Ljava_lang_String_JJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;JJ)V");
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_JJ, __args),
								JniHandleOwnership.TransferLocalRef);
						// The constructor runs with the same argument array that was used to
						// allocate the object.
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_JJ, __args);
					} finally {
						// Releases only the two temporary string references; the builder's Handle
						// remains owned by the wrapper.
						JNIEnv.DeleteLocalRef (native_p0);
						JNIEnv.DeleteLocalRef (native_p1);
					}
				}

				/// <summary>
				/// Cached method ID for this builder's build(), separate from the transaction
				/// builder's id_build because it belongs to a different Java class.
				/// </summary>
				static IntPtr id_build;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item.Builder']/method[@name='build' and count(parameter)=0]"
				[Register ("build", "()Lcom/google/analytics/tracking/android/Transaction$Item;", "")]
				public Transaction.Item Build ()
				{
					if (id_build == IntPtr.Zero)
						id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/google/analytics/tracking/android/Transaction$Item;");
					// Wraps the returned local reference as a Transaction.Item, taking ownership
					// through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<Transaction.Item> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				}

				/// <summary>
				/// Cached method ID for setProductCategory, resolved once on first use.
				/// </summary>
				static IntPtr id_setProductCategory_Ljava_lang_String_;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item.Builder']/method[@name='setProductCategory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("setProductCategory", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Item$Builder;", "")]
				public unsafe Transaction.Item.Builder SetProductCategory (string p0)
				{
					if (id_setProductCategory_Ljava_lang_String_ == IntPtr.Zero)
						id_setProductCategory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductCategory", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Item$Builder;");
					// The category string becomes a Java local reference for the call and is
					// deleted in finally.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_p0);
						// Returns the Java method's result wrapped as an Item.Builder so further
						// calls can be chained.
						return global::Java.Lang.Object.GetObject<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Item.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setProductCategory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					} finally {
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}

			}

			/// <summary>
			/// Resolves and caches the Item Java class, which every Item getter uses to look up its
			/// method ID.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Item", ref java_class_handle);
				}
			}

			/// <summary>
			/// Binds this wrapper to the Item Java class for the base class's JNI handling.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Item); }
			}

			/// <summary>
			/// Item has no public constructor here; this one wraps references returned by Java, for
			/// example from Build or from the Items list.
			/// </summary>
			internal Item (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached method ID for getCategory, resolved once on the first read.
			/// </summary>
			static IntPtr id_getCategory;
			public string Category {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item']/method[@name='getCategory' and count(parameter)=0]"
				[Register ("getCategory", "()Ljava/lang/String;", "GetGetCategoryHandler")]
				get {
					if (id_getCategory == IntPtr.Zero)
						id_getCategory = JNIEnv.GetMethodID (class_ref, "getCategory", "()Ljava/lang/String;");
					// GetString converts the returned Java string to a managed string and, with
					// TransferLocalRef, releases the local reference.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCategory), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getName;
			public string Name {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item']/method[@name='getName' and count(parameter)=0]"
				[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
				get {
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
					// Converts and releases the returned Java string in the same way as Category.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getPriceInMicros;
			public long PriceInMicros {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item']/method[@name='getPriceInMicros' and count(parameter)=0]"
				[Register ("getPriceInMicros", "()J", "GetGetPriceInMicrosHandler")]
				get {
					if (id_getPriceInMicros == IntPtr.Zero)
						id_getPriceInMicros = JNIEnv.GetMethodID (class_ref, "getPriceInMicros", "()J");
					// CallLongMethod returns the Java long directly, so there is no reference to
					// convert or release.
					return JNIEnv.CallLongMethod  (Handle, id_getPriceInMicros);
				}
			}

			static IntPtr id_getQuantity;
			public long Quantity {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item']/method[@name='getQuantity' and count(parameter)=0]"
				[Register ("getQuantity", "()J", "GetGetQuantityHandler")]
				get {
					if (id_getQuantity == IntPtr.Zero)
						id_getQuantity = JNIEnv.GetMethodID (class_ref, "getQuantity", "()J");
					// Reads the quantity on each access; the value is not cached on the managed
					// side.
					return JNIEnv.CallLongMethod  (Handle, id_getQuantity);
				}
			}

			static IntPtr id_getSKU;
			public string SKU {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction.Item']/method[@name='getSKU' and count(parameter)=0]"
				[Register ("getSKU", "()Ljava/lang/String;", "GetGetSKUHandler")]
				get {
					if (id_getSKU == IntPtr.Zero)
						id_getSKU = JNIEnv.GetMethodID (class_ref, "getSKU", "()Ljava/lang/String;");
					// Converts and releases the returned Java string in the same way as the other
					// string getters.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSKU), JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Resolves and caches the Transaction Java class, which all of the Transaction getters and
		/// AddItem look up against.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction", ref java_class_handle);
			}
		}

		/// <summary>
		/// Binds this wrapper to the Transaction Java class for the base class's JNI handling.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Transaction); }
		}

		/// <summary>
		/// The only constructor; it wraps a reference such as the one returned by
		/// Transaction.Builder.Build, so transactions come from a builder and are not created
		/// directly.
		/// </summary>
		internal Transaction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getAffiliation;
		public string Affiliation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getAffiliation' and count(parameter)=0]"
			[Register ("getAffiliation", "()Ljava/lang/String;", "GetGetAffiliationHandler")]
			get {
				if (id_getAffiliation == IntPtr.Zero)
					id_getAffiliation = JNIEnv.GetMethodID (class_ref, "getAffiliation", "()Ljava/lang/String;");
				// Converts the Java string result to a managed string and releases the local
				// reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAffiliation), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getCurrencyCode;
		public string CurrencyCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getCurrencyCode' and count(parameter)=0]"
			[Register ("getCurrencyCode", "()Ljava/lang/String;", "GetGetCurrencyCodeHandler")]
			get {
				if (id_getCurrencyCode == IntPtr.Zero)
					id_getCurrencyCode = JNIEnv.GetMethodID (class_ref, "getCurrencyCode", "()Ljava/lang/String;");
				// Converts and releases the Java string result in the same way as Affiliation.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCurrencyCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getItems;
		public global::System.Collections.Generic.IList<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Item> Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/List;", "GetGetItemsHandler")]
			get {
				// Cached method ID for getItems, resolved once on the first read.
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/List;");
				// JavaList.FromJniHandle wraps the returned java.util.List handle as an IList of
				// Item and takes ownership of the local reference.
				return global::Android.Runtime.JavaList<global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Item>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getShippingCostInMicros;
		public long ShippingCostInMicros {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getShippingCostInMicros' and count(parameter)=0]"
			[Register ("getShippingCostInMicros", "()J", "GetGetShippingCostInMicrosHandler")]
			get {
				if (id_getShippingCostInMicros == IntPtr.Zero)
					id_getShippingCostInMicros = JNIEnv.GetMethodID (class_ref, "getShippingCostInMicros", "()J");
				// Returns the Java long result directly, with no reference handling.
				return JNIEnv.CallLongMethod  (Handle, id_getShippingCostInMicros);
			}
		}

		static IntPtr id_getTotalCostInMicros;
		public long TotalCostInMicros {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getTotalCostInMicros' and count(parameter)=0]"
			[Register ("getTotalCostInMicros", "()J", "GetGetTotalCostInMicrosHandler")]
			get {
				if (id_getTotalCostInMicros == IntPtr.Zero)
					id_getTotalCostInMicros = JNIEnv.GetMethodID (class_ref, "getTotalCostInMicros", "()J");
				// Read-only here: the transaction builder above has no matching setter, so the
				// value comes entirely from the Java side.
				return JNIEnv.CallLongMethod  (Handle, id_getTotalCostInMicros);
			}
		}

		static IntPtr id_getTotalTaxInMicros;
		public long TotalTaxInMicros {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getTotalTaxInMicros' and count(parameter)=0]"
			[Register ("getTotalTaxInMicros", "()J", "GetGetTotalTaxInMicrosHandler")]
			get {
				if (id_getTotalTaxInMicros == IntPtr.Zero)
					id_getTotalTaxInMicros = JNIEnv.GetMethodID (class_ref, "getTotalTaxInMicros", "()J");
				// Returns the value Java reports for total tax, for example the one given to
				// SetTotalTaxInMicros.
				return JNIEnv.CallLongMethod  (Handle, id_getTotalTaxInMicros);
			}
		}

		static IntPtr id_getTransactionId;
		public string TransactionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='getTransactionId' and count(parameter)=0]"
			[Register ("getTransactionId", "()Ljava/lang/String;", "GetGetTransactionIdHandler")]
			get {
				if (id_getTransactionId == IntPtr.Zero)
					id_getTransactionId = JNIEnv.GetMethodID (class_ref, "getTransactionId", "()Ljava/lang/String;");
				// Converts and releases the Java string result in the same way as the other string
				// getters.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTransactionId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached method ID for addItem, resolved once on the first AddItem call.
		/// </summary>
		static IntPtr id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Transaction.Item']]"
		[Register ("addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V", "")]
		public unsafe void AddItem (global::Xamarin.GoogleAnalyticsV2.Tracking.Transaction.Item p0)
		{
			if (id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ == IntPtr.Zero)
				id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V");
			JValue* __args = stackalloc JValue [1];
			// JValue built from the Item wrapper passes that item's Java handle as the single
			// object argument.
			__args [0] = new JValue (p0);
			// addItem returns void, so there is no result to wrap and no local reference to
			// release afterwards.
			JNIEnv.CallVoidMethod  (Handle, id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_, __args);
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ExceptionParser']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ExceptionParser", "", "Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParserInvoker")]
	public interface IExceptionParser : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ExceptionParser']/method[@name='getDescription' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;", "GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler:Xamarin.GoogleAnalyticsV2.Tracking.IExceptionParserInvoker, AnalyticsV2")]
		string GetDescription (string p0, global::Java.Lang.Throwable p1);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ServiceManager", "", "Xamarin.GoogleAnalyticsV2.Tracking.IServiceManagerInvoker")]
	public interface IServiceManager : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']/method[@name='dispatch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dispatch", "()V", "GetDispatchHandler:Xamarin.GoogleAnalyticsV2.Tracking.IServiceManagerInvoker, AnalyticsV2")]
		void Dispatch ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']/method[@name='setDispatchPeriod' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setDispatchPeriod", "(I)V", "GetSetDispatchPeriod_IHandler:Xamarin.GoogleAnalyticsV2.Tracking.IServiceManagerInvoker, AnalyticsV2")]
		void SetDispatchPeriod (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']/method[@name='updateConnectivityStatus' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("updateConnectivityStatus", "(Z)V", "GetUpdateConnectivityStatus_ZHandler:Xamarin.GoogleAnalyticsV2.Tracking.IServiceManagerInvoker, AnalyticsV2")]
		void UpdateConnectivityStatus (bool p0);
	}
}
