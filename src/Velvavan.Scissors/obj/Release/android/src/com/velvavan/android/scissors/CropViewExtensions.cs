/*
 * Wraps two Java builder classes from the scissors package so that managed code can call them
 * through JNI and Java can call back into managed overrides. CropRequest gathers output settings
 * (compress format, quality) through chainable calls and writes the result to a file, a path or a
 * stream. Each write returns a Java Future, which the IntoAsync methods turn into a Task.
 * LoadRequest takes a bitmap loader and then loads a model object. Every bound Java method uses
 * the same scheme: a cached method ID for outbound calls, and a cached delegate plus an n_ handler
 * for calls coming in from Java.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace Velvavan.Scissors {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropViewExtensions']"
	[global::Android.Runtime.Register ("com/velvavan/android/scissors/CropViewExtensions", DoNotGenerateAcw=true)]
	public partial class CropViewExtensions : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
		/// JNI reference.
		/// </summary>
		protected CropViewExtensions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropViewExtensions.CropRequest']"
		[global::Android.Runtime.Register ("com/velvavan/android/scissors/CropViewExtensions$CropRequest", DoNotGenerateAcw=true)]
		public partial class CropRequest : global::Java.Lang.Object {
			/// <summary>
			/// Cached class reference, filled on the first class_ref access and shared by all
			/// CropRequest members.
			/// </summary>
			static IntPtr java_class_handle;

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/velvavan/android/scissors/CropViewExtensions$CropRequest", ref java_class_handle);
				}
			}

			/// <summary>
			/// The methods below compare GetType() with ThresholdType to detect managed subclasses,
			/// and use ThresholdClass as the target of their nonvirtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CropRequest); }
			}

			protected CropRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate is built once by the handler getter, and the method ID is fetched once
			/// on the first outbound Format call.
			/// </summary>
			static Delegate cb_format_Landroid_graphics_Bitmap_CompressFormat_;
			static IntPtr id_format_Landroid_graphics_Bitmap_CompressFormat_;

			/// <summary>
			/// Named in the Register attribute on Format, so the runtime can fetch this delegate
			/// when a managed subclass overrides Format and Java calls that method.
			/// </summary>
			static Delegate GetFormat_Landroid_graphics_Bitmap_CompressFormat_Handler ()
			{
				if (cb_format_Landroid_graphics_Bitmap_CompressFormat_ == null)
					cb_format_Landroid_graphics_Bitmap_CompressFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Format_Landroid_graphics_Bitmap_CompressFormat_);
				return cb_format_Landroid_graphics_Bitmap_CompressFormat_;
			}

			/// <summary>
			/// Entry point for calls from Java: it wraps the receiver and argument handles without
			/// taking ownership, calls the virtual Format, and hands the result back as a new local
			/// reference.
			/// </summary>
			static IntPtr n_Format_Landroid_graphics_Bitmap_CompressFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format)
			{
				global::Velvavan.Scissors.CropViewExtensions.CropRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap.CompressFormat format = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap.CompressFormat> (native_format, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Format (format));
			}

			[Register ("format", "(Landroid/graphics/Bitmap$CompressFormat;)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;", "GetFormat_Landroid_graphics_Bitmap_CompressFormat_Handler")]
			public virtual unsafe global::Velvavan.Scissors.CropViewExtensions.CropRequest Format (global::Android.Graphics.Bitmap.CompressFormat format)
			{
				// The ID comes from CropRequest's own class, so a call through it dispatches
				// virtually to whatever Java class the object really is.
				if (id_format_Landroid_graphics_Bitmap_CompressFormat_ == IntPtr.Zero)
					id_format_Landroid_graphics_Bitmap_CompressFormat_ = JNIEnv.GetMethodID (class_ref, "format", "(Landroid/graphics/Bitmap$CompressFormat;)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;");
				try {

					// When this object is exactly CropRequest, a virtual call is made. For a
					// managed subclass, the call is made nonvirtually on ThresholdClass, so
					// base.Format from an override reaches the Java implementation instead of
					// going back through n_Format into the same override again.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallObjectMethod (Handle, id_format_Landroid_graphics_Bitmap_CompressFormat_, new JValue (format)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "format", "(Landroid/graphics/Bitmap$CompressFormat;)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;"), new JValue (format)), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cache slots for the File overload of into, filled the same way as the Format pair.
			/// </summary>
			static Delegate cb_into_Ljava_io_File_;
			static IntPtr id_into_Ljava_io_File_;

			static Delegate GetInto_Ljava_io_File_Handler ()
			{
				if (cb_into_Ljava_io_File_ == null)
					cb_into_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Into_Ljava_io_File_);
				return cb_into_Ljava_io_File_;
			}

			/// <summary>
			/// Wraps the Java File handle without taking ownership and returns the Future from the
			/// managed Into as a new local reference.
			/// </summary>
			static IntPtr n_Into_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file)
			{
				global::Velvavan.Scissors.CropViewExtensions.CropRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Into (file));
			}

			[Register ("into", "(Ljava/io/File;)Ljava/util/concurrent/Future;", "GetInto_Ljava_io_File_Handler")]
			public virtual unsafe global::Java.Util.Concurrent.IFuture Into (global::Java.IO.File file)
			{
				if (id_into_Ljava_io_File_ == IntPtr.Zero)
					id_into_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "into", "(Ljava/io/File;)Ljava/util/concurrent/Future;");
				try {

					// Same dispatch rule as Format; the returned Future's local reference passes
					// to the wrapper through TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (JNIEnv.CallObjectMethod (Handle, id_into_Ljava_io_File_, new JValue (file)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "into", "(Ljava/io/File;)Ljava/util/concurrent/Future;"), new JValue (file)), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Starts the write through Into and exposes the Java Future as a Task through
			/// GetAsync.
			/// </summary>
			public Task IntoAsync (Java.IO.File file)
			{
				return global::Java.Util.Concurrent.IFutureExtensions.GetAsync (Into (file));
			}

			/// <summary>
			/// Z in the JNI signature is the boolean closeWhenDone parameter, which is why the
			/// delegate type carries a bool.
			/// </summary>
			static Delegate cb_into_Ljava_io_OutputStream_Z;
			static IntPtr id_into_Ljava_io_OutputStream_Z;

			static Delegate GetInto_Ljava_io_OutputStream_ZHandler ()
			{
				if (cb_into_Ljava_io_OutputStream_Z == null)
					cb_into_Ljava_io_OutputStream_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Into_Ljava_io_OutputStream_Z);
				return cb_into_Ljava_io_OutputStream_Z;
			}

			/// <summary>
			/// Incoming Java OutputStream handles are wrapped as System.IO.Stream by
			/// OutputStreamInvoker, the counterpart of the adapter used for outbound calls.
			/// </summary>
			static IntPtr n_Into_Ljava_io_OutputStream_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_outputStream, bool closeWhenDone)
			{
				global::Velvavan.Scissors.CropViewExtensions.CropRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.IO.Stream outputStream = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_outputStream, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Into (outputStream, closeWhenDone));
			}

			[Register ("into", "(Ljava/io/OutputStream;Z)Ljava/util/concurrent/Future;", "GetInto_Ljava_io_OutputStream_ZHandler")]
			public virtual unsafe global::Java.Util.Concurrent.IFuture Into (global::System.IO.Stream outputStream, bool closeWhenDone)
			{
				if (id_into_Ljava_io_OutputStream_Z == IntPtr.Zero)
					id_into_Ljava_io_OutputStream_Z = JNIEnv.GetMethodID (class_ref, "into", "(Ljava/io/OutputStream;Z)Ljava/util/concurrent/Future;");
				// The managed stream is wrapped in a Java OutputStream and passed as a local
				// reference. The finally block deletes that reference once the call returns,
				// whether or not it threw.
				IntPtr native_outputStream = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (outputStream);
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (JNIEnv.CallObjectMethod (Handle, id_into_Ljava_io_OutputStream_Z, new JValue (native_outputStream), new JValue (closeWhenDone)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "into", "(Ljava/io/OutputStream;Z)Ljava/util/concurrent/Future;"), new JValue (native_outputStream), new JValue (closeWhenDone)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_outputStream);
				}
			}

			/// <summary>
			/// closeWhenDone is forwarded unchanged to the Java into call, and the resulting Future
			/// is awaited as a Task.
			/// </summary>
			public Task IntoAsync (global::System.IO.Stream outputStream, bool closeWhenDone)
			{
				return global::Java.Util.Concurrent.IFutureExtensions.GetAsync (Into (outputStream, closeWhenDone));
			}

			/// <summary>
			/// The path is turned into a Java File and sent through the File overload, so it
			/// follows that overload's dispatch.
			/// </summary>
			public global::Java.Util.Concurrent.IFuture Into (string filename) {
				return Into (new Java.IO.File (filename));
			}

			/// <summary>
			/// Task form of the path overload, built on the same GetAsync conversion.
			/// </summary>
			public Task IntoAsync (string filename) {
				return global::Java.Util.Concurrent.IFutureExtensions.GetAsync (Into (filename));
			}

			static Delegate cb_quality_I;
			static IntPtr id_quality_I;

			static Delegate GetQuality_IHandler ()
			{
				if (cb_quality_I == null)
					cb_quality_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Quality_I);
				return cb_quality_I;
			}

			/// <summary>
			/// The int quality arrives as a plain value, so only the receiver handle needs
			/// converting.
			/// </summary>
			static IntPtr n_Quality_I (IntPtr jnienv, IntPtr native__this, int quality)
			{
				global::Velvavan.Scissors.CropViewExtensions.CropRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Quality (quality));
			}

			[Register ("quality", "(I)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;", "GetQuality_IHandler")]
			public virtual unsafe global::Velvavan.Scissors.CropViewExtensions.CropRequest Quality (int quality)
			{
				// The quality value is passed to Java as it is; the managed side checks no range.
				if (id_quality_I == IntPtr.Zero)
					id_quality_I = JNIEnv.GetMethodID (class_ref, "quality", "(I)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;");
				try {

					// Returns a CropRequest wrapper, which lets Format and Quality calls chain
					// before Into.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallObjectMethod (Handle, id_quality_I, new JValue (quality)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "quality", "(I)Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;"), new JValue (quality)), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropViewExtensions.LoadRequest']"
		[global::Android.Runtime.Register ("com/velvavan/android/scissors/CropViewExtensions$LoadRequest", DoNotGenerateAcw=true)]
		public partial class LoadRequest : global::Java.Lang.Object {
			/// <summary>
			/// Class reference cache for LoadRequest, kept apart from the one in CropRequest.
			/// </summary>
			static IntPtr java_class_handle;

			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/velvavan/android/scissors/CropViewExtensions$LoadRequest", ref java_class_handle);
				}
			}

			/// <summary>
			/// Same threshold pair as CropRequest, pointing at LoadRequest for subclass detection
			/// and nonvirtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LoadRequest); }
			}

			protected LoadRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Delegate and method ID caches for load, which returns nothing.
			/// </summary>
			static Delegate cb_load_Ljava_lang_Object_;
			static IntPtr id_load_Ljava_lang_Object_;

			static Delegate GetLoad_Ljava_lang_Object_Handler ()
			{
				// The delegate is an Action rather than a Func because load is void in its JNI
				// signature, so the handler returns no handle.
				if (cb_load_Ljava_lang_Object_ == null)
					cb_load_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Load_Ljava_lang_Object_);
				return cb_load_Ljava_lang_Object_;
			}

			/// <summary>
			/// Wraps the receiver and the model handle as managed objects, without taking
			/// ownership, and calls the virtual Load.
			/// </summary>
			static void n_Load_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_model)
			{
				global::Velvavan.Scissors.CropViewExtensions.LoadRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.LoadRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object model = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_model, JniHandleOwnership.DoNotTransfer);
				__this.Load (model);
			}

			[Register ("load", "(Ljava/lang/Object;)V", "GetLoad_Ljava_lang_Object_Handler")]
			public virtual unsafe void Load (global::Java.Lang.Object model)
			{
				// The model goes to Java through JValue as an object reference, so any Java object
				// fits the Object parameter.
				if (id_load_Ljava_lang_Object_ == IntPtr.Zero)
					id_load_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "load", "(Ljava/lang/Object;)V");
				try {

					// Void calls follow the same split as the other methods: a virtual call for
					// the exact type, a nonvirtual call for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_load_Ljava_lang_Object_, new JValue (model));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "load", "(Ljava/lang/Object;)V"), new JValue (model));
				} finally {
				}
			}

			static Delegate cb_using_Lcom_velvavan_android_scissors_BitmapLoader_;
			static IntPtr id_using_Lcom_velvavan_android_scissors_BitmapLoader_;

			static Delegate GetUsing_Lcom_velvavan_android_scissors_BitmapLoader_Handler ()
			{
				if (cb_using_Lcom_velvavan_android_scissors_BitmapLoader_ == null)
					cb_using_Lcom_velvavan_android_scissors_BitmapLoader_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Using_Lcom_velvavan_android_scissors_BitmapLoader_);
				return cb_using_Lcom_velvavan_android_scissors_BitmapLoader_;
			}

			/// <summary>
			/// The loader handle is wrapped as the IBitmapLoader interface without taking ownership
			/// of the reference.
			/// </summary>
			static IntPtr n_Using_Lcom_velvavan_android_scissors_BitmapLoader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapLoader)
			{
				global::Velvavan.Scissors.CropViewExtensions.LoadRequest __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.LoadRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Velvavan.Scissors.IBitmapLoader bitmapLoader = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.IBitmapLoader> (native_bitmapLoader, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Using (bitmapLoader));
			}

			[Register ("using", "(Lcom/velvavan/android/scissors/BitmapLoader;)Lcom/velvavan/android/scissors/CropViewExtensions$LoadRequest;", "GetUsing_Lcom_velvavan_android_scissors_BitmapLoader_Handler")]
			public virtual unsafe global::Velvavan.Scissors.CropViewExtensions.LoadRequest Using (global::Velvavan.Scissors.IBitmapLoader bitmapLoader)
			{
				// Using returns a LoadRequest, so a loader can be set and Load then called on the
				// returned request.
				if (id_using_Lcom_velvavan_android_scissors_BitmapLoader_ == IntPtr.Zero)
					id_using_Lcom_velvavan_android_scissors_BitmapLoader_ = JNIEnv.GetMethodID (class_ref, "using", "(Lcom/velvavan/android/scissors/BitmapLoader;)Lcom/velvavan/android/scissors/CropViewExtensions$LoadRequest;");
				try {

					// Calls from managed subclasses are routed nonvirtually to LoadRequest's Java
					// implementation, which keeps an override's base call from re-entering itself.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.LoadRequest> (JNIEnv.CallObjectMethod (Handle, id_using_Lcom_velvavan_android_scissors_BitmapLoader_, new JValue (bitmapLoader)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.LoadRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "using", "(Lcom/velvavan/android/scissors/BitmapLoader;)Lcom/velvavan/android/scissors/CropViewExtensions$LoadRequest;"), new JValue (bitmapLoader)), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
