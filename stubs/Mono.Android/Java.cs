// Stands in for Xamarin.Android's Java.Lang, Java.IO and Java.Util.Concurrent types: thin peers over JNIEnv.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Runtime;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject {
		IntPtr handle;

		public Object () {}

		public Object (IntPtr handle, JniHandleOwnership transfer) => SetHandle (handle, transfer);

		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && GetType ().GetCustomAttribute<RegisterAttribute> (false) == null) {
					var names = GetType ().GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> ()).Where (r => r != null).Select (r => r.Name);
					if (names.Any ())
						handle = JNIEnv.Proxy (this, new [] { "proxy" }.Concat (names).ToArray ());
				}
				return handle;
			}
		}

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof (Object);

		/// <summary>
		/// The ownership argument is ignored and the handle is kept as given, whereas
		/// Xamarin.Android turns a transferred local reference into a global one.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				JNIEnv.AddPeer (value, this);
		}

		/// <summary>
		/// Dispose releases nothing here and the peer stays registered, unlike Xamarin.Android,
		/// where disposing deletes the object's JNI reference.
		/// </summary>
		public void Dispose () => Dispose (true);

		protected virtual void Dispose (bool disposing) {}

		public override string ToString () => JNIEnv.GetString (Handle, JniHandleOwnership.DoNotTransfer);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = JNIEnv.Peer (handle) as T;
			if (peer != null)
				return peer;
			var type = JNIEnv.ClassNames (handle).Select (TypeManager.GetJavaToManagedType).FirstOrDefault (t => t != null && typeof (T).IsAssignableFrom (t));
			if (type == null && typeof (T).IsInterface)
				type = typeof (T).Assembly.GetType (typeof (T).GetCustomAttribute<RegisterAttribute> ().Connector);
			return (T) Activator.CreateInstance (type ?? typeof (T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}
	}

	public class Throwable : Exception {
		public Throwable (string javaClassName, string message) : base (message) => JavaClassName = javaClassName;

		public string JavaClassName { get; private set; }
	}
}

namespace Java.IO {
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object {
		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public File (string pathname)
			: base (JNIEnv.StartCreateInstance (IntPtr.Zero, JNIEnv.Method ("java/io/File", "<init>", "(Ljava/lang/String;)V"), new JValue (JNIEnv.NewString (pathname))), JniHandleOwnership.TransferLocalRef)
		{
		}
	}
}

namespace Java.Util.Concurrent {
	[Register ("java/util/concurrent/Future", "", "Java.Util.Concurrent.IFutureInvoker")]
	public interface IFuture : IJavaObject {
		Java.Lang.Object Get ();
	}

	internal class IFutureInvoker : Java.Lang.Object, IFuture {
		public IFutureInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Java.Lang.Object Get ()
		{
			return GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, JNIEnv.Method ("java/util/concurrent/Future", "get", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
		}
	}

	public static class IFutureExtensions {
		public static Task GetAsync (this IFuture future) => Task.Factory.StartNew (() => future.Get (), TaskCreationOptions.LongRunning);
	}
}
