/*
 * Exposes the Java BuildConfig class of the com.velvavan.android.scissors package to managed code.
 * Its build constants become C# constants tagged with their Java field names, and the class can be
 * instantiated through JNI. The Java class handle is resolved once and cached. The constructor
 * chooses between creating the exact Java class and the Java peer of a managed subclass.
 */
using System;
using Android.Runtime;

namespace Velvavan.Scissors
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/velvavan/android/scissors/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// C# const values are copied into callers at compile time, so a changed value reaches
		/// callers only when they are rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.velvavan.android.scissors";

		/// <summary>
		/// Filled by FindClass on the first access to class_ref and shared by every later use of
		/// the class reference.
		/// </summary>
		static IntPtr java_class_handle;

		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velvavan/android/scissors/BuildConfig", ref java_class_handle);
			}
		}

		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;

		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "";

		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = -1;

		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = "";

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base object which Java class and which managed
		/// type this binding targets.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, so no new instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java peer of that subclass is created instead, so
				// the Java side gets the subclass's registered type rather than plain BuildConfig.
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor's method ID is fetched on the first construction and reused for
				// later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

	}
}
