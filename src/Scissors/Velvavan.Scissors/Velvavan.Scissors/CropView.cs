/*
 * Exposes a Java image-cropping view to C# by forwarding each method and property over JNI to the
 * Java class that CropView is registered against. Each member looks up its JNI method ID on first
 * use and keeps it in a static field. It then calls the Java method and wraps any returned object
 * in a managed peer. Each member also has a static n_ callback and a Get...Handler factory, named
 * in its Register attribute, so Java calls on a subclass instance can reach C# overrides.
 * WithExtensions hands out a nested Extensions object whose methods take a loader, a model or an
 * Activity and return LoadRequest or CropRequest objects.
 */
using System;
using Android.Runtime;

namespace Velvavan.Scissors
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']"
	[global::Android.Runtime.Register ("com/velvavan/android/scissors/CropView", DoNotGenerateAcw=true)]
	public class CropView : global::Android.Widget.ImageView {
		/// <summary>
		/// JNI class reference shared by all CropView instances. It stays zero until class_ref is
		/// first read, then FindClass fills it through the ref argument. `new` hides the inherited
		/// field of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and every nonvirtual call goes through this, so the class is
		/// resolved at most once and reused afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velvavan/android/scissors/CropView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used for nonvirtual calls when the instance is a managed subclass. The member
		/// bodies compare GetType() with ThresholdType to choose between the virtual path and this
		/// one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CropView); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether
		/// this peer takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected CropView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method IDs are looked up once, on first construction, and reused by every
		/// later instance.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/constructor[@name='CropView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public CropView (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object already exists and this peer is only being
			// bound to it, so creating a second Java object here would be wrong.
			if (Handle != IntPtr.Zero)
				return;


			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// A managed subclass needs its own Java class so that Java calls to its overridden
			// methods reach the C# overrides. StartCreateInstance is therefore given the managed
			// type and the constructor signature to find that class.
			if (GetType () != typeof (CropView)) {
				// Creation is split in two steps. The object is allocated and its handle is set on
				// this peer first, and only then does FinishCreateInstance run the Java
				// constructor. This order lets any call the constructor makes back into managed
				// code find this peer. TransferLocalRef lets SetHandle take over the local
				// reference it is given.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (context)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, id_ctor_Landroid_content_Context_, new JValue (context));
				return;
			}

			// Exact CropView: an instance of the Java class itself is allocated, using the cached
			// constructor ID.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (context)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, id_ctor_Landroid_content_Context_, new JValue (context));
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/constructor[@name='CropView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public CropView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps as the one-argument constructor, except that attrs is passed as a second
			// JValue at both the start and the finish.
			if (Handle != IntPtr.Zero)
				return;


			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			if (GetType () != typeof (CropView)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (context), new JValue (attrs)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (context), new JValue (attrs));
				return;
			}

			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (context), new JValue (attrs)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (context), new JValue (attrs));
		}

		/// <summary>
		/// Method ID of getImageBitmap, looked up on the first read and shared by every instance.
		/// </summary>
		static IntPtr id_getImageBitmap;
		#pragma warning disable 0169
		static Delegate cb_getImageBitmap;
		#pragma warning restore 0169
		/// <summary>
		/// Creates the delegate around n_GetImageBitmap once and returns the same one afterwards.
		/// The Register attribute on the getter names this factory, so the runtime can bind it as
		/// the Java method's native body for subclasses.
		/// </summary>
		static Delegate GetGetImageBitmapHandler ()
		{
			if (cb_getImageBitmap == null)
				cb_getImageBitmap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImageBitmap);
			return cb_getImageBitmap;
		}

		/// <summary>
		/// Runs when Java calls getImageBitmap on a managed subclass instance. It fetches the peer
		/// with DoNotTransfer because the caller keeps its reference, reads the C# property, and
		/// returns a new local reference for Java to own.
		/// </summary>
		static IntPtr n_GetImageBitmap (IntPtr jnienv, IntPtr native__this)
		{
			global::Velvavan.Scissors.CropView __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ImageBitmap);
		}

		/// <summary>
		/// The bitmap the Java view currently reports, wrapped in a managed Bitmap. The returned
		/// local reference is handed to GetObject with TransferLocalRef, so the wrapper owns it.
		/// </summary>
		public virtual global::Android.Graphics.Bitmap ImageBitmap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/method[@name='getImageBitmap' and count(parameter)=0]"
			[Register ("getImageBitmap", "()Landroid/graphics/Bitmap;", "GetGetImageBitmapHandler")]
			get {
				if (id_getImageBitmap == IntPtr.Zero)
					id_getImageBitmap = JNIEnv.GetMethodID (class_ref, "getImageBitmap", "()Landroid/graphics/Bitmap;");
				try {

					// A runtime type of exactly CropView uses a plain virtual call. For a subclass
					// the call is nonvirtual on ThresholdClass so that the Java CropView body
					// runs. A virtual call could land in the subclass's Java override, which calls
					// back into this C# property, and a base call from there would loop. On the
					// subclass path the method ID is looked up on every call rather than cached.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod (Handle, id_getImageBitmap), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImageBitmap", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getViewportHeight;
		#pragma warning disable 0169
		static Delegate cb_getViewportHeight;
		#pragma warning restore 0169
		static Delegate GetGetViewportHeightHandler ()
		{
			if (cb_getViewportHeight == null)
				cb_getViewportHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetViewportHeight);
			return cb_getViewportHeight;
		}

		/// <summary>
		/// The int goes back to Java by value, so unlike the object-returning callbacks no
		/// reference has to be created.
		/// </summary>
		static int n_GetViewportHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Velvavan.Scissors.CropView __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ViewportHeight;
		}

		/// <summary>
		/// Same lazy lookup and virtual or nonvirtual choice as ImageBitmap, using CallIntMethod;
		/// an int result carries no reference to release.
		/// </summary>
		public virtual int ViewportHeight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/method[@name='getViewportHeight' and count(parameter)=0]"
			[Register ("getViewportHeight", "()I", "GetGetViewportHeightHandler")]
			get {
				if (id_getViewportHeight == IntPtr.Zero)
					id_getViewportHeight = JNIEnv.GetMethodID (class_ref, "getViewportHeight", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getViewportHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewportHeight", "()I"));
				} finally {
				}
			}
		}

		static IntPtr id_getViewportWidth;
		#pragma warning disable 0169
		static Delegate cb_getViewportWidth;
		#pragma warning restore 0169
		static Delegate GetGetViewportWidthHandler ()
		{
			if (cb_getViewportWidth == null)
				cb_getViewportWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetViewportWidth);
			return cb_getViewportWidth;
		}

		static int n_GetViewportWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Velvavan.Scissors.CropView __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ViewportWidth;
		}

		/// <summary>
		/// Same dispatch as ViewportHeight, for getViewportWidth.
		/// </summary>
		public virtual int ViewportWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/method[@name='getViewportWidth' and count(parameter)=0]"
			[Register ("getViewportWidth", "()I", "GetGetViewportWidthHandler")]
			get {
				if (id_getViewportWidth == IntPtr.Zero)
					id_getViewportWidth = JNIEnv.GetMethodID (class_ref, "getViewportWidth", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getViewportWidth);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewportWidth", "()I"));
				} finally {
				}
			}
		}

		static IntPtr id_extensions;
		#pragma warning disable 0169
		static Delegate cb_extensions;
		#pragma warning restore 0169
		static Delegate GetGetWithExtensionsHandler ()
		{
			if (cb_extensions == null)
				cb_extensions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWithExtensions);
			return cb_extensions;
		}

		/// <summary>
		/// Wraps the Extensions object returned by the C# property in a fresh local reference,
		/// which the Java caller then owns.
		/// </summary>
		static IntPtr n_GetWithExtensions (IntPtr jnienv, IntPtr native__this)
		{
			global::Velvavan.Scissors.CropView __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithExtensions);
		}

		/// <summary>
		/// Calls the Java extensions method and wraps its result as Extensions, whose methods carry
		/// out loading and cropping for this view.
		/// </summary>
		public virtual global::Velvavan.Scissors.CropView.Extensions WithExtensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/method[@name='extensions' and count(parameter)=0]"
			[Register ("extensions", "()Lcom/velvavan/android/scissors/CropView$Extensions;", "GetGetWithExtensionsHandler")]
			get {
				if (id_extensions == IntPtr.Zero)
					id_extensions = JNIEnv.GetMethodID (class_ref, "extensions", "()Lcom/velvavan/android/scissors/CropView$Extensions;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (JNIEnv.CallObjectMethod (Handle, id_extensions), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "extensions", "()Lcom/velvavan/android/scissors/CropView$Extensions;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_crop;
		#pragma warning disable 0169
		static Delegate cb_crop;
		#pragma warning restore 0169
		static Delegate GetCropHandler ()
		{
			if (cb_crop == null)
				cb_crop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Crop);
			return cb_crop;
		}

		/// <summary>
		/// Java-to-C# path for crop: the C# Crop result is converted to a local reference before it
		/// is returned.
		/// </summary>
		static IntPtr n_Crop (IntPtr jnienv, IntPtr native__this)
		{
			global::Velvavan.Scissors.CropView __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Crop ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/method[@name='crop' and count(parameter)=0]"
		[Register ("crop", "()Landroid/graphics/Bitmap;", "GetCropHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap Crop ()
		{
			// Same cached ID and dispatch as the properties above. The Bitmap comes back wrapped
			// with TransferLocalRef, so the wrapper owns its reference.
			if (id_crop == IntPtr.Zero)
				id_crop = JNIEnv.GetMethodID (class_ref, "crop", "()Landroid/graphics/Bitmap;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod (Handle, id_crop), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "crop", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/class[@name='Extensions']"
		[global::Android.Runtime.Register ("com/velvavan/android/scissors/CropView$Extensions", DoNotGenerateAcw=true)]
		public partial class Extensions : global::Java.Lang.Object {
			/// <summary>
			/// Separate JNI class handle for the nested Java class. `new` hides the inherited
			/// member, so lookups here never reuse CropView's cached class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/velvavan/android/scissors/CropView$Extensions", ref java_class_handle);
				}
			}

			/// <summary>
			/// Lets the Extensions members make nonvirtual calls on the nested Java class when the
			/// instance is a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Extensions); }
			}

			/// <summary>
			/// Used by the runtime when a Java call returns an Extensions object, for example
			/// through WithExtensions.
			/// </summary>
			protected Extensions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Kept apart from CropView's id_crop: this crop is declared on the nested class with a
			/// different return type, so the two IDs are not interchangeable.
			/// </summary>
			static IntPtr id_crop;
			#pragma warning disable 0169
			static Delegate cb_crop;
			#pragma warning restore 0169
			static Delegate GetCropHandler ()
			{
				if (cb_crop == null)
					cb_crop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Crop);
				return cb_crop;
			}

			/// <summary>
			/// Fetches the Extensions peer without taking the caller's reference and returns the
			/// CropRequest as a new local reference for Java.
			/// </summary>
			static IntPtr n_Crop (IntPtr jnienv, IntPtr native__this)
			{
				global::Velvavan.Scissors.CropView.Extensions __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Crop ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.velvavan.android.scissors']/class[@name='CropView']/class[@name='Extensions']/method[@name='crop' and count(parameter)=0]"
			[Register ("crop", "()Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;", "GetCropHandler")]
			public virtual unsafe global::Velvavan.Scissors.CropViewExtensions.CropRequest Crop ()
			{
				// Looks up crop in the nested class with its CropRequest signature, then
				// dispatches the same way as the outer members.
				if (id_crop == IntPtr.Zero)
					id_crop = JNIEnv.GetMethodID (class_ref, "crop", "()Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallObjectMethod (Handle, id_crop), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropViewExtensions.CropRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "crop", "()Lcom/velvavan/android/scissors/CropViewExtensions$CropRequest;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_load_Ljava_lang_Object_;
			#pragma warning disable 0169
			static Delegate cb_load_Ljava_lang_Object_;
			#pragma warning restore 0169
			static Delegate GetLoad_Ljava_lang_Object_Handler ()
			{
				if (cb_load_Ljava_lang_Object_ == null)
					cb_load_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Load_Ljava_lang_Object_);
				return cb_load_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java passes model as a plain Object, so it is wrapped as Java.Lang.Object with
			/// DoNotTransfer because the reference stays with the Java caller.
			/// </summary>
			static void n_Load_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_model)
			{
				global::Velvavan.Scissors.CropView.Extensions __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object model = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_model, JniHandleOwnership.DoNotTransfer);
				__this.Load (model);
			}

			[Register ("load", "(Ljava/lang/Object;)V", "GetLoad_Ljava_lang_Object_Handler")]
			public virtual unsafe void Load (global::Java.Lang.Object model)
			{
				// load returns nothing, so its result needs no wrapping; model travels as a JValue
				// holding its handle.
				if (id_load_Ljava_lang_Object_ == IntPtr.Zero)
					id_load_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "load", "(Ljava/lang/Object;)V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_load_Ljava_lang_Object_, new JValue (model));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "load", "(Ljava/lang/Object;)V"), new JValue (model));
				} finally {
				}
			}

			static IntPtr id_pickUsing_Landroid_app_Activity_I;
			#pragma warning disable 0169
			static Delegate cb_pickUsing_Landroid_app_Activity_I;
			#pragma warning restore 0169
			static Delegate GetPickUsing_Landroid_app_Activity_IHandler ()
			{
				if (cb_pickUsing_Landroid_app_Activity_I == null)
					cb_pickUsing_Landroid_app_Activity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_PickUsing_Landroid_app_Activity_I);
				return cb_pickUsing_Landroid_app_Activity_I;
			}

			/// <summary>
			/// Wraps the Activity without taking its reference; requestCode arrives as a Java int
			/// and is passed on unchanged.
			/// </summary>
			static void n_PickUsing_Landroid_app_Activity_I (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, int requestCode)
			{
				global::Velvavan.Scissors.CropView.Extensions __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
				__this.PickUsing (activity, requestCode);
			}

			[Register ("pickUsing", "(Landroid/app/Activity;I)V", "GetPickUsing_Landroid_app_Activity_IHandler")]
			public virtual unsafe void PickUsing (global::Android.App.Activity activity, int requestCode)
			{
				// Both arguments are packed as JValues in declaration order to match the
				// (Activity, int) signature.
				if (id_pickUsing_Landroid_app_Activity_I == IntPtr.Zero)
					id_pickUsing_Landroid_app_Activity_I = JNIEnv.GetMethodID (class_ref, "pickUsing", "(Landroid/app/Activity;I)V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_pickUsing_Landroid_app_Activity_I, new JValue (activity), new JValue (requestCode));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pickUsing", "(Landroid/app/Activity;I)V"), new JValue (activity), new JValue (requestCode));
				} finally {
				}
			}

			static IntPtr id_using_Lcom_velvavan_android_scissors_BitmapLoader_;
			#pragma warning disable 0169
			static Delegate cb_using_Lcom_velvavan_android_scissors_BitmapLoader_;
			#pragma warning restore 0169
			static Delegate GetUsing_Lcom_velvavan_android_scissors_BitmapLoader_Handler ()
			{
				if (cb_using_Lcom_velvavan_android_scissors_BitmapLoader_ == null)
					cb_using_Lcom_velvavan_android_scissors_BitmapLoader_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Using_Lcom_velvavan_android_scissors_BitmapLoader_);
				return cb_using_Lcom_velvavan_android_scissors_BitmapLoader_;
			}

			/// <summary>
			/// The loader is obtained as IBitmapLoader. For an object implemented only in Java, the
			/// runtime wraps it with the invoker type named in that interface's Register attribute.
			/// </summary>
			static IntPtr n_Using_Lcom_velvavan_android_scissors_BitmapLoader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapLoader)
			{
				global::Velvavan.Scissors.CropView.Extensions __this = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.CropView.Extensions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Velvavan.Scissors.IBitmapLoader bitmapLoader = global::Java.Lang.Object.GetObject<global::Velvavan.Scissors.IBitmapLoader> (native_bitmapLoader, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Using (bitmapLoader));
			}

			[Register ("using", "(Lcom/velvavan/android/scissors/BitmapLoader;)Lcom/velvavan/android/scissors/CropViewExtensions$LoadRequest;", "GetUsing_Lcom_velvavan_android_scissors_BitmapLoader_Handler")]
			public virtual unsafe global::Velvavan.Scissors.CropViewExtensions.LoadRequest Using (global::Velvavan.Scissors.IBitmapLoader bitmapLoader)
			{
				// Calls the Java using method with the loader and wraps the returned LoadRequest,
				// taking over its local reference.
				if (id_using_Lcom_velvavan_android_scissors_BitmapLoader_ == IntPtr.Zero)
					id_using_Lcom_velvavan_android_scissors_BitmapLoader_ = JNIEnv.GetMethodID (class_ref, "using", "(Lcom/velvavan/android/scissors/BitmapLoader;)Lcom/velvavan/android/scissors/CropViewExtensions$LoadRequest;");
				try {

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
