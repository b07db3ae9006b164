// The C# tests: each goes through the binding as an app uses it. Run from the repository's root: mono build/Tests.exe
using System;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Velvavan.Scissors;

/// <summary>
/// Main runs every public static method as a test, so a new test only needs to be public and
/// static, and helpers stay private so they are not run.
/// </summary>
class Tests {
	const string Image = "tests/bands.png";

	/// <summary>
	/// Records what the view handed it, so a test can check which loader ran and with what
	/// arguments.
	/// </summary>
	class Loader : Java.Lang.Object, IBitmapLoader {
		public Java.Lang.Object Model;
		public ImageView View;

		public void Load (Java.Lang.Object model, ImageView imageView)
		{
			Model = model;
			View = imageView;
			imageView.SetImageBitmap (BitmapFactory.DecodeFile (model.ToString ()));
		}
	}

	/// <summary>
	/// Layout fixes the view's size, which becomes its viewport, as ReadsTheView checks; the crops
	/// below take their size from it.
	/// </summary>
	static CropView LaidOut (int width, int height)
	{
		var view = new CropView (Activity.Launched);
		view.Layout (0, 0, width, height);
		return view;
	}

	static CropView Loaded (int width, int height)
	{
		var view = LaidOut (width, height);
		view.WithExtensions.Load (new Java.IO.File (Image));
		return view;
	}

	/// <summary>
	/// object.Equals compares boxed values by type and value, so a byte equals only a byte, which
	/// is why the byte checks cast their literals.
	/// </summary>
	static void Equal (object expected, object actual)
	{
		if (!Equals (expected, actual))
			throw new Exception (string.Format ("expected {0}, got {1}", expected, actual));
	}

	public static void Constructors ()
	{
		foreach (var view in new [] { new CropView (Activity.Launched), new CropView (Activity.Launched, null) })
			Equal ("com/velvavan/android/scissors/CropView", JNIEnv.GetClassNameFromInstance (view.Handle));
	}

	public static void LoadsThroughACSharpLoader ()
	{
		var view = LaidOut (60, 60);
		var replaced = new Loader ();
		var loader = new Loader ();
		// The second Using replaces the first, so only loader is called and replaced.View stays
		// null.
		view.WithExtensions.Using (replaced).Using (loader).Load (new Java.IO.File (Image));
		Equal (null, replaced.View);
		Equal (view, loader.View);
		Equal (Image, loader.Model.ToString ());
		Equal (90, view.ImageBitmap.Width);
	}

	public static void InvokerCallsALoaderWrittenInJava ()
	{
		var type = JNIEnv.FindClass ("com/velvavan/android/scissors/DefaultBitmapLoader");
		var handle = JNIEnv.StartCreateInstance (type, JNIEnv.GetMethodID (type, "<init>", "()V"));
		var view = LaidOut (60, 60);
		// The handle comes from Java with no C# peer, so GetObject wraps it in a new managed
		// object whose Load runs the Java loader.
		Java.Lang.Object.GetObject<IBitmapLoader> (handle, JniHandleOwnership.TransferLocalRef).Load (new Java.IO.File (Image), view);
		Equal (30, view.ImageBitmap.Height);
	}

	public static void LoadsThroughTheDefaultLoader ()
	{
		Equal (30, Loaded (60, 60).ImageBitmap.Height);
	}

	public static void ReadsTheView ()
	{
		var view = LaidOut (120, 80);
		Equal (null, view.ImageBitmap);
		Equal (120, view.ViewportWidth);
		Equal (80, view.ViewportHeight);
	}

	public static void CropsToABitmap ()
	{
		var crop = Loaded (60, 40).Crop ();
		Equal (60, crop.Width);
		Equal (40, crop.Height);
	}

	public static void CropsIntoAFileOrAStream ()
	{
		var path = Path.GetTempFileName ();
		Loaded (50, 20).WithExtensions.Crop ().Format (Bitmap.CompressFormat.Png).Quality (80).Into (new Java.IO.File (path)).Get ();
		// 0x89 is the first byte of the PNG signature, so the requested format reached the file.
		Equal ((byte) 0x89, File.ReadAllBytes (path) [0]);
		Equal (50, BitmapFactory.DecodeFile (path).Width);
		// Writes to the same path again, so the height check reads this second crop.
		Loaded (30, 30).WithExtensions.Crop ().IntoAsync (path).Wait ();
		Equal (30, BitmapFactory.DecodeFile (path).Height);
		var stream = new MemoryStream ();
		Loaded (40, 40).WithExtensions.Crop ().Into (stream, true).Get ();
		// Passing true closes the stream when done, so CanWrite turns false; 0xD8 is the second
		// byte of the JPEG start marker, the format used when none is set.
		Equal (false, stream.CanWrite);
		Equal ((byte) 0xD8, stream.ToArray () [1]);
	}

	public static void PicksAnImage ()
	{
		LaidOut (10, 10).WithExtensions.PickUsing (Activity.Launched, 7);
		var host = JNIEnv.FindClass ("com/velvavan/host/Host");
		var method = JNIEnv.GetStaticMethodID (host, "startedForResult", "(Ljava/lang/Object;)Ljava/lang/String;");
		// The host reports the intent the activity was started with, as action, MIME type and
		// request code.
		var started = JNIEnv.CallStaticObjectMethod (host, method, new JValue (Activity.Launched));
		Equal ("android.intent.action.GET_CONTENT image/* 7", JNIEnv.GetString (started, JniHandleOwnership.TransferLocalRef));
	}

	public static void BuildConfigIsCreatedInJava ()
	{
		Equal ("com/velvavan/android/scissors/BuildConfig", JNIEnv.GetClassNameFromInstance (new BuildConfig ().Handle));
	}

	public static void JavaObjectsComeBackAsTheirBoundTypes ()
	{
		var method = JNIEnv.GetMethodID (JNIEnv.FindClass ("com/velvavan/android/scissors/CropView"), "extensions", "()Lcom/velvavan/android/scissors/CropView$Extensions;");
		var extensions = JNIEnv.CallObjectMethod (LaidOut (1, 1).Handle, method);
		// Only Java.Lang.Object is asked for, yet the bound Extensions class must come back, found
		// from the Java object's class names.
		Equal (typeof (CropView.Extensions), Java.Lang.Object.GetObject<Java.Lang.Object> (extensions, JniHandleOwnership.TransferLocalRef).GetType ());
	}

	public static void QualityOutOfRangeComesBackAsAThrowable ()
	{
		try {
			// The Java exception comes back through the host as a Throwable carrying the Java
			// class name.
			LaidOut (10, 10).WithExtensions.Crop ().Quality (150);
		} catch (Java.Lang.Throwable e) {
			Equal ("java.lang.IllegalArgumentException", e.JavaClassName);
			return;
		}
		throw new Exception ("no Throwable");
	}

	static int Main ()
	{
		int passed = 0, failed = 0;
		// Without FlattenHierarchy, the static methods inherited from object are not listed, and
		// Main itself is private, so only the tests run.
		foreach (var test in typeof (Tests).GetMethods (BindingFlags.Public | BindingFlags.Static)) {
			try {
				test.Invoke (null, null);
				passed++;
			} catch (TargetInvocationException e) {
				failed++;
				Console.WriteLine ("FAIL " + test.Name + ": " + e.InnerException);
			}
		}
		Console.WriteLine ("{0} passed, {1} failed", passed, failed);
		return failed == 0 ? 0 : 1;
	}
}
