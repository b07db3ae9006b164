/*
 * Lets the Android runtime's type manager map Java classes in the com/velvavan/android/scissors
 * package to managed types. RegisterPackages hands over the package name together with a lookup
 * function. That function resolves a JNI class name through a table of "java:managed" pairs that
 * is built on first use.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the package at index 0 is served by the converter at
			// index 0.
			TypeManager.RegisterPackages (
					new string[]{
						"com/velvavan/android/scissors",
					},
					new Converter<string, Type>[]{
						lookup_com_velvavan_android_scissors_package,
					});
		}

		static string[] package_com_velvavan_android_scissors_mappings;
		static Type lookup_com_velvavan_android_scissors_package (string klass)
		{
			// The table is built on the first lookup and reused on every later one.
			if (package_com_velvavan_android_scissors_mappings == null) {
				package_com_velvavan_android_scissors_mappings = new string[]{
					"com/velvavan/android/scissors/BuildConfig:Velvavan.Scissors.BuildConfig",
					"com/velvavan/android/scissors/CropView:Velvavan.Scissors.CropView",
					"com/velvavan/android/scissors/CropView$Extensions:Velvavan.Scissors.CropView/Extensions",
					"com/velvavan/android/scissors/CropViewExtensions:Velvavan.Scissors.CropViewExtensions",
					"com/velvavan/android/scissors/CropViewExtensions$CropRequest:Velvavan.Scissors.CropViewExtensions/CropRequest",
					"com/velvavan/android/scissors/CropViewExtensions$LoadRequest:Velvavan.Scissors.CropViewExtensions/LoadRequest",
				};
			}
			return Lookup (package_com_velvavan_android_scissors_mappings, klass);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// Returns null when the Java name has no entry, or when Type.GetType cannot resolve
			// the mapped managed name.
			return type != null ? Type.GetType (type) : null;
		}
	}
}
