using System;
using Android.Runtime;

namespace Xamarin.GoogleAnalyticsV2.Tracking {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ModelFields", DoNotGenerateAcw=true)]
	public sealed partial class ModelFields : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ANDROID_APP_UID']"
		[Register ("ANDROID_APP_UID")]
		public const string AndroidAppUid = "AppUID";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ANONYMIZE_IP']"
		[Register ("ANONYMIZE_IP")]
		public const string AnonymizeIp = "anonymizeIp";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='API_VERSION']"
		[Register ("API_VERSION")]
		public const string ApiVersion = "apiVersion";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_ID']"
		[Register ("APP_ID")]
		public const string AppId = "appId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_INSTALLER_ID']"
		[Register ("APP_INSTALLER_ID")]
		public const string AppInstallerId = "appInstallerId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_NAME']"
		[Register ("APP_NAME")]
		public const string AppName = "appName";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_SCREEN']"
		[Register ("APP_SCREEN")]
		public const string AppScreen = "description";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_VERSION']"
		[Register ("APP_VERSION")]
		public const string AppVersion = "appVersion";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_VIEW']"
		[Register ("APP_VIEW")]
		public const string AppView = "appview";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CACHE_BUSTER']"
		[Register ("CACHE_BUSTER")]
		public const string CacheBuster = "z";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN']"
		[Register ("CAMPAIGN")]
		public const string Campaign = "campaign";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_CONTENT']"
		[Register ("CAMPAIGN_CONTENT")]
		public const string CampaignContent = "campaignContent";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_ID']"
		[Register ("CAMPAIGN_ID")]
		public const string CampaignId = "campaignId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_KEYWORD']"
		[Register ("CAMPAIGN_KEYWORD")]
		public const string CampaignKeyword = "campaignKeyword";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_MEDIUM']"
		[Register ("CAMPAIGN_MEDIUM")]
		public const string CampaignMedium = "campaignMedium";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_NAME']"
		[Register ("CAMPAIGN_NAME")]
		public const string CampaignName = "campaignName";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_SOURCE']"
		[Register ("CAMPAIGN_SOURCE")]
		public const string CampaignSource = "campaignSource";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CLIENT_ID']"
		[Register ("CLIENT_ID")]
		public const string ClientId = "clientId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CONTENT_GROUPING']"
		[Register ("CONTENT_GROUPING")]
		public const string ContentGrouping = "contentGrouping";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CUSTOM_DIMENSION']"
		[Register ("CUSTOM_DIMENSION")]
		public const string CustomDimension = "customDimension";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CUSTOM_METRIC']"
		[Register ("CUSTOM_METRIC")]
		public const string CustomMetric = "customMetric";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='DCLID']"
		[Register ("DCLID")]
		public const string Dclid = "dclid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='DESCRIPTION']"
		[Register ("DESCRIPTION")]
		public const string Description = "description";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ENCODING']"
		[Register ("ENCODING")]
		public const string Encoding = "encoding";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT']"
		[Register ("EVENT")]
		public const string Event = "event";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_ACTION']"
		[Register ("EVENT_ACTION")]
		public const string EventAction = "eventAction";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_CATEGORY']"
		[Register ("EVENT_CATEGORY")]
		public const string EventCategory = "eventCategory";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_LABEL']"
		[Register ("EVENT_LABEL")]
		public const string EventLabel = "eventLabel";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_VALUE']"
		[Register ("EVENT_VALUE")]
		public const string EventValue = "eventValue";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EXCEPTION']"
		[Register ("EXCEPTION")]
		public const string Exception = "exception";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EXCEPTION_THREAD_NAME']"
		[Register ("EXCEPTION_THREAD_NAME")]
		public const string ExceptionThreadName = "exceptionThreadName";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EX_DESCRIPTION']"
		[Register ("EX_DESCRIPTION")]
		public const string ExDescription = "exDescription";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EX_FATAL']"
		[Register ("EX_FATAL")]
		public const string ExFatal = "exFatal";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='FLASH_VERSION']"
		[Register ("FLASH_VERSION")]
		public const string FlashVersion = "flashVersion";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='GCLID']"
		[Register ("GCLID")]
		public const string Gclid = "gclid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='GMOB_T']"
		[Register ("GMOB_T")]
		public const string GmobT = "gmob_t";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='HIT_TYPE']"
		[Register ("HIT_TYPE")]
		public const string HitType = "hitType";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM']"
		[Register ("ITEM")]
		public const string Item = "item";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_CATEGORY']"
		[Register ("ITEM_CATEGORY")]
		public const string ItemCategory = "itemCategory";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_CODE']"
		[Register ("ITEM_CODE")]
		public const string ItemCode = "itemCode";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_NAME']"
		[Register ("ITEM_NAME")]
		public const string ItemName = "itemName";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_PRICE']"
		[Register ("ITEM_PRICE")]
		public const string ItemPrice = "itemPrice";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_QUANTITY']"
		[Register ("ITEM_QUANTITY")]
		public const string ItemQuantity = "itemQuantity";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='JAVA_ENABLED']"
		[Register ("JAVA_ENABLED")]
		public const string JavaEnabled = "javaEnabled";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='LANGUAGE']"
		[Register ("LANGUAGE")]
		public const string Language = "language";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='NON_INTERACTION']"
		[Register ("NON_INTERACTION")]
		public const string NonInteraction = "nonInteraction";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='PAGE']"
		[Register ("PAGE")]
		public const string Page = "page";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='QUEUE_TIME']"
		[Register ("QUEUE_TIME")]
		public const string QueueTime = "qt";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='RAW_EXCEPTION']"
		[Register ("RAW_EXCEPTION")]
		public const string RawException = "rawException";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='REFERRER']"
		[Register ("REFERRER")]
		public const string Referrer = "referrer";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SAMPLE_RATE']"
		[Register ("SAMPLE_RATE")]
		public const string SampleRate = "sampleRate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SCREEN_COLORS']"
		[Register ("SCREEN_COLORS")]
		public const string ScreenColors = "screenColors";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SCREEN_RESOLUTION']"
		[Register ("SCREEN_RESOLUTION")]
		public const string ScreenResolution = "screenResolution";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SESSION_CONTROL']"
		[Register ("SESSION_CONTROL")]
		public const string SessionControl = "sessionControl";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL']"
		[Register ("SOCIAL")]
		public const string Social = "social";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_ACTION']"
		[Register ("SOCIAL_ACTION")]
		public const string SocialAction = "socialAction";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_NETWORK']"
		[Register ("SOCIAL_NETWORK")]
		public const string SocialNetwork = "socialNetwork";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_TARGET']"
		[Register ("SOCIAL_TARGET")]
		public const string SocialTarget = "socialTarget";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING']"
		[Register ("TIMING")]
		public const string Timing = "timing";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_CATEGORY']"
		[Register ("TIMING_CATEGORY")]
		public const string TimingCategory = "timingCategory";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_LABEL']"
		[Register ("TIMING_LABEL")]
		public const string TimingLabel = "timingLabel";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_VALUE']"
		[Register ("TIMING_VALUE")]
		public const string TimingValue = "timingValue";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_VAR']"
		[Register ("TIMING_VAR")]
		public const string TimingVar = "timingVar";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TITLE']"
		[Register ("TITLE")]
		public const string Title = "title";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRACKING_ID']"
		[Register ("TRACKING_ID")]
		public const string TrackingId = "trackingId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION']"
		[Register ("TRANSACTION")]
		public const string Transaction = "tran";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_AFFILIATION']"
		[Register ("TRANSACTION_AFFILIATION")]
		public const string TransactionAffiliation = "transactionAffiliation";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_ID']"
		[Register ("TRANSACTION_ID")]
		public const string TransactionId = "transactionId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_SHIPPING']"
		[Register ("TRANSACTION_SHIPPING")]
		public const string TransactionShipping = "transactionShipping";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_TAX']"
		[Register ("TRANSACTION_TAX")]
		public const string TransactionTax = "transactionTax";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_TOTAL']"
		[Register ("TRANSACTION_TOTAL")]
		public const string TransactionTotal = "transactionTotal";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='USE_SECURE']"
		[Register ("USE_SECURE")]
		public const string UseSecure = "useSecure";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='VIEWPORT_SIZE']"
		[Register ("VIEWPORT_SIZE")]
		public const string ViewportSize = "viewportSize";

		/// <summary>
		/// The field names above are C# compile-time constants, so using them needs no JNI lookup.
		/// The values get built into calling assemblies, so changing one here does not change
		/// already-compiled callers. AppScreen and Description share the value "description", so
		/// they name the same hit field.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Needed only when wrapping a Java ModelFields instance; reading the constants never
		/// touches it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Looked up once, and the handle is cached in java_class_handle.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/ModelFields", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ModelFields); }
		}

		/// <summary>
		/// Internal because the sealed class is only created by the runtime when wrapping an
		/// existing Java object.
		/// </summary>
		internal ModelFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
