/*
 * Declares the loader contract that CropView.Extensions.Using accepts, and lets C# call a Java
 * object that implements it. IBitmapLoaderInvoker wraps such an object. Its constructor first
 * checks that the handle is an instance of the Java interface, then keeps a global reference to
 * the object's actual class, against which the load method ID is resolved. Load calls Java
 * directly, while the static n_ callback and its handler factory let Java calls reach a C#
 * implementation. Dispose releases the class reference before the base cleanup.
 */
using System;
using Android.Runtime;

namespace Velvavan.Scissors
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velvavan.android.scissors']/interface[@name='BitmapLoader']"
	[Register ("com/velvavan/android/scissors/BitmapLoader", "", "Velvavan.Scissors.IBitmapLoaderInvoker")]
	public interface IBitmapLoader : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/interface[@name='BitmapLoader']/method[@name='load' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='android.widget.ImageView']]"
		[Register ("load", "(Ljava/lang/Object;Landroid/widget/ImageView;)V", "GetLoad_Ljava_lang_Object_Landroid_widget_ImageView_Handler:Velvavan.Scissors.IBitmapLoaderInvoker, Velvavan.Scissors")]
		void Load (Java.Lang.Object model, Android.Widget.ImageView imageView);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velvavan.android.scissors']/interface[@name='BitmapLoader']"
	[global::Android.Runtime.Register ("com/velvavan/android/scissors/BitmapLoader", DoNotGenerateAcw=true)]
	internal partial class IBitmapLoaderInvoker : global::Java.Lang.Object, IBitmapLoader {

		/// <summary>
		/// Looked up once, when the type is first initialized; Validate tests every wrapped handle
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/velvavan/android/scissors/BitmapLoader");

		/// <summary>
		/// Global reference to the wrapped object's own class, one per invoker, released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IBitmapLoader GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Velvavan.Scissors.IBitmapLoader> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the base constructor argument, so a handle to an object that does not
			// implement the interface throws InvalidCastException before any wrapper state exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.velvavan.android.scissors.BitmapLoader"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose skips it instead of deleting the
			// same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBitmapLoaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid for this native frame,
			// so it is promoted to a global one and the local reference is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBitmapLoaderInvoker); }
		}

		/// <summary>
		/// An instance field, not static, because the ID is resolved against this instance's
		/// class_ref, which can differ from one wrapped object to the next.
		/// </summary>
		IntPtr id_load_Ljava_lang_Object_Landroid_widget_ImageView_;
		#pragma warning disable 0169
		static Delegate cb_load_Ljava_lang_Object_Landroid_widget_ImageView_;
		#pragma warning restore 0169

		static Delegate GetLoad_Ljava_lang_Object_Landroid_widget_ImageView_Handler ()
		{
			if (cb_load_Ljava_lang_Object_Landroid_widget_ImageView_ == null)
				cb_load_Ljava_lang_Object_Landroid_widget_ImageView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Load_Ljava_lang_Object_Landroid_widget_ImageView_);
			return cb_load_Ljava_lang_Object_Landroid_widget_ImageView_;
		}

		static void n_Load_Ljava_lang_Object_Landroid_widget_ImageView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_model, IntPtr native_imageView)
		{
			global::Velvavan.Scissors.IBitmapLoader __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.IBitmapLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object model = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_model, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView imageView = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (native_imageView, JniHandleOwnership.DoNotTransfer);
			__this.Load (model, imageView);
		}

		public unsafe void Load (global::Java.Lang.Object model, global::Android.Widget.ImageView imageView)
		{
			if (id_load_Ljava_lang_Object_Landroid_widget_ImageView_ == IntPtr.Zero)
				id_load_Ljava_lang_Object_Landroid_widget_ImageView_ = JNIEnv.GetMethodID (class_ref, "load", "(Ljava/lang/Object;Landroid/widget/ImageView;)V");
			// Always a virtual call: the wrapped object is a Java implementation, so there is no
			// managed override to bypass and no ThresholdType check.
			JNIEnv.CallVoidMethod (Handle, id_load_Ljava_lang_Object_Landroid_widget_ImageView_, new JValue (model), new JValue (imageView));
		}

	}

}
