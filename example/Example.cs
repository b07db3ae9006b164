// The example: crops an image through the binding. Usage: mono build/Example.exe IMAGE OUTPUT.jpg
using System;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Velvavan.Scissors;

class Example {
	/// <summary>
	/// Treats the model's string form as a file path, which for the Java.IO.File passed below is
	/// that path.
	/// </summary>
	class Loader : Java.Lang.Object, IBitmapLoader {
		public void Load (Java.Lang.Object model, ImageView imageView)
		{
			imageView.SetImageBitmap (BitmapFactory.DecodeFile (model.ToString ()));
		}
	}

	static void Main (string[] args)
	{
		var view = new CropView (Activity.Launched);
		// Layout sets the 300x200 size that the viewport line below prints.
		view.Layout (0, 0, 300, 200);
		view.WithExtensions.Using (new Loader ()).Load (new Java.IO.File (args [0]));
		Console.WriteLine ("viewport {0}x{1}, image {2}x{3}", view.ViewportWidth, view.ViewportHeight, view.ImageBitmap.Width, view.ImageBitmap.Height);
		// Get waits on the returned future, so Main ends only after the JPEG file is written.
		view.WithExtensions.Crop ().Format (Bitmap.CompressFormat.Jpeg).Quality (90).Into (args [1]).Get ();
	}
}
