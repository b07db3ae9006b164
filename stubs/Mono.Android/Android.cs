// Stands in for Xamarin.Android's Android.* types that the binding, its example and its tests use: thin peers over JNIEnv.
using System;
using Android.Runtime;

namespace Android.Content {
	/// <summary>
	/// Concrete here, unlike Xamarin.Android, where Context is abstract.
	/// </summary>
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object {
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.App {
	/// <summary>
	/// Derives straight from Context here, whereas Xamarin.Android's Activity derives from
	/// ContextThemeWrapper.
	/// </summary>
	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Android.Content.Context {
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The Activity that the Java host launched, as Android launches an app's.
		public static Activity Launched => GetObject<Activity> (JNIEnv.LaunchedActivity, JniHandleOwnership.DoNotTransfer);
	}
}

namespace Android.Util {
	/// <summary>
	/// Declares no members here, unlike Xamarin.Android's IAttributeSet, which exposes the
	/// attribute accessors.
	/// </summary>
	public interface IAttributeSet : IJavaObject {}
}

namespace Android.Views {
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object {
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Not virtual here, unlike Xamarin.Android's View.Layout, which subclasses can override.
		/// </summary>
		public void Layout (int l, int t, int r, int b) => JNIEnv.CallVoidMethod (Handle, JNIEnv.Method ("android/view/View", "layout", "(IIII)V"), new JValue (l), new JValue (t), new JValue (r), new JValue (b));
	}
}

namespace Android.Widget {
	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : Android.Views.View {
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual void SetImageBitmap (Android.Graphics.Bitmap bm)
		{
			JNIEnv.CallVoidMethod (Handle, JNIEnv.Method ("android/widget/ImageView", "setImageBitmap", "(Landroid/graphics/Bitmap;)V"), new JValue (bm));
		}
	}
}

namespace Android.Graphics {
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object {
		internal Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int Width => JNIEnv.CallIntMethod (Handle, JNIEnv.Method ("android/graphics/Bitmap", "getWidth", "()I"));

		public int Height => JNIEnv.CallIntMethod (Handle, JNIEnv.Method ("android/graphics/Bitmap", "getHeight", "()I"));

		[Register ("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
		public sealed class CompressFormat : Java.Lang.Object {
			internal CompressFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public static CompressFormat Jpeg => Value ("JPEG");

			public static CompressFormat Png => Value ("PNG");

			static CompressFormat Value (string name)
			{
				var valueOf = JNIEnv.Method ("android/graphics/Bitmap$CompressFormat", "valueOf", "(Ljava/lang/String;)Landroid/graphics/Bitmap$CompressFormat;");
				return GetObject<CompressFormat> (JNIEnv.CallStaticObjectMethod (IntPtr.Zero, valueOf, new JValue (JNIEnv.NewString (name))), JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	public static class BitmapFactory {
		public static Bitmap DecodeFile (string pathName)
		{
			var method = JNIEnv.Method ("android/graphics/BitmapFactory", "decodeFile", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
			return Java.Lang.Object.GetObject<Bitmap> (JNIEnv.CallStaticObjectMethod (IntPtr.Zero, method, new JValue (JNIEnv.NewString (pathName))), JniHandleOwnership.TransferLocalRef);
		}
	}
}
