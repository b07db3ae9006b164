// Stands in for Xamarin.Android's Android.Runtime: JNIEnv forwards each JNI call to the Java host (stubs/host) over its stdin and stdout.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Android.Runtime {
	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name, string signature = null, string connector = null)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; private set; }
		public string Signature { get; private set; }
		public string Connector { get; private set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>
	/// A JValue here carries a text token for the host, not the raw primitive or reference that a
	/// JNI jvalue holds.
	/// </summary>
	public struct JValue {
		internal readonly string Token;
		public JValue (int value) { Token = "i" + value; }
		public JValue (bool value) { Token = value ? "z1" : "z0"; }
		public JValue (IntPtr handle) { Token = JNIEnv.Ref (handle); }
		public JValue (IJavaObject value) : this (value == null ? IntPtr.Zero : value.Handle) {}
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged, while Xamarin.Android wraps it so a managed exception is
		/// passed to Java rather than escaping the callback.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class OutputStreamInvoker {
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			// Always throws here, while Xamarin.Android returns a Stream over the Java output
			// stream.
			throw new NotSupportedException ("Needs the Java wrappers that Xamarin generates");
		}
	}

	public static class OutputStreamAdapter {
		public static IntPtr ToLocalJniHandle (Stream value) => value == null ? IntPtr.Zero : JNIEnv.Proxy (value, "stream");
	}

	public static class TypeManager {
		static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>> ();
		static readonly Dictionary<string, Type> own = typeof (TypeManager).Assembly.GetTypes ()
			.Where (t => !t.IsInterface && t.GetCustomAttribute<RegisterAttribute> (false) != null)
			.ToDictionary (t => t.GetCustomAttribute<RegisterAttribute> (false).Name);

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			var mapping = mappings.FirstOrDefault (m => m.StartsWith (javaType + ":"));
			return mapping == null ? null : mapping.Substring (javaType.Length + 1).Replace ('/', '+');
		}

		internal static Type GetJavaToManagedType (string javaType)
		{
			Converter<string, Type> lookup;
			Type type;
			lock (packages)
				packages.TryGetValue (javaType.Substring (0, Math.Max (0, javaType.LastIndexOf ('/'))), out lookup);
			if (lookup == null || (type = lookup (javaType)) == null)
				own.TryGetValue (javaType, out type);
			return type;
		}

		internal static void RegisterAssemblies ()
		{
			AppDomain.CurrentDomain.AssemblyLoad += (s, e) => Register (e.LoadedAssembly);
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				Register (a);
		}

		static void Register (Assembly assembly)
		{
			var t = assembly.GetType ("Java.Interop.__TypeRegistrations");
			if (t != null)
				t.GetMethod ("RegisterPackages").Invoke (null, null);
		}
	}

	public static class JNIEnv {
		static Process host;
		static IntPtr activity;
		static readonly object starting = new object ();
		static readonly ConcurrentDictionary<string, BlockingCollection<string[]>> waiting = new ConcurrentDictionary<string, BlockingCollection<string[]>> ();
		static readonly ConcurrentDictionary<IntPtr, object> peers = new ConcurrentDictionary<IntPtr, object> ();
		[ThreadStatic] static BlockingCollection<string[]> inbox;
		[ThreadStatic] static string conversation;

		internal static IntPtr LaunchedActivity {
			get { Start (); return activity; }
		}

		static void Start ()
		{
			lock (starting) {
				if (host != null)
					return;
				var args = Path.Combine (Path.GetDirectoryName (typeof (JNIEnv).Assembly.Location), "host.args");
				host = Process.Start (new ProcessStartInfo ("java", "\"@" + args + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
				var ready = host.StandardOutput.ReadLine ();
				if (ready == null)
					throw new InvalidOperationException ("The Java host did not start: " + args);
				activity = Handle (ready.Split ('\t') [1]);
				new Thread (Read) { IsBackground = true }.Start ();
			}
			TypeManager.RegisterAssemblies ();
		}

		static void Read ()
		{
			for (string line; (line = host.StandardOutput.ReadLine ()) != null;) {
				var m = line.Split ('\t');
				BlockingCollection<string[]> box;
				if (waiting.TryGetValue (m [0], out box))
					box.Add (m);
				else
					new Thread (() => { conversation = m [0]; Serve (m); }) { IsBackground = true }.Start ();
			}
		}

		static void Write (string line)
		{
			lock (host) {
				host.StandardInput.Write (line + "\n");
				host.StandardInput.Flush ();
			}
		}

		static string Send (params string[] fields)
		{
			Start ();
			var cid = conversation ?? "c" + Thread.CurrentThread.ManagedThreadId;
			if (inbox == null)
				inbox = new BlockingCollection<string[]> ();
			var outer = waiting.ContainsKey (cid);
			waiting [cid] = inbox;
			try {
				Write (cid + "\t" + string.Join ("\t", fields));
				while (true) {
					var m = inbox.Take ();
					if (m [1] == "=")
						return m [2];
					if (m [1] == "!")
						throw new Java.Lang.Throwable (m [2], Text (m [3]));
					Serve (m);
				}
			} finally {
				if (!outer)
					waiting.TryRemove (cid, out inbox); // the same inbox, which this thread keeps
			}
		}

		static void Serve (string[] m)
		{
			string reply;
			try {
				reply = "=\t" + Callback (Peer (Handle (m [2])), m [3], m [4], m.Skip (5).ToArray ());
			} catch (Exception e) {
				var error = e is TargetInvocationException ? e.InnerException : e;
				reply = "!\t" + error.GetType ().FullName + "\t" + Encode (error.Message);
			}
			Write (m [0] + "\t" + reply);
		}

		static string Callback (object target, string name, string signature, string[] args)
		{
			var stream = target as Stream;
			if (stream != null) {
				var bytes = name == "write" ? Convert.FromBase64String (args [0].Substring (1)) : null;
				if (bytes == null)
					stream.Close ();
				else {
					stream.Write (bytes, 0, bytes.Length);
					stream.Flush ();
				}
				return "n";
			}
			var register = target.GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.Select (i => i.GetCustomAttribute<RegisterAttribute> ())
				.First (r => r != null && r.Name == name && r.Signature == signature);
			var connector = register.Connector.Split (new [] { ':' }, 2);
			var handler = (Delegate) Type.GetType (connector [1], true)
				.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
			var types = handler.Method.GetParameters ();
			var values = new object [types.Length];
			values [0] = IntPtr.Zero;
			values [1] = ((IJavaObject) target).Handle;
			for (int i = 2; i < values.Length; i++) {
				var type = types [i].ParameterType;
				var a = args [i - 2];
				values [i] = type == typeof (int) ? int.Parse (a.Substring (1)) : type == typeof (bool) ? (object) (a == "z1") : Handle (a);
			}
			var result = handler.DynamicInvoke (values);
			return result is IntPtr ? Ref ((IntPtr) result) : result is int ? "i" + result : result is bool ? ((bool) result ? "z1" : "z0") : "n";
		}

		internal static IntPtr Handle (string token) => token [0] == 'h' ? new IntPtr (long.Parse (token.Substring (1))) : IntPtr.Zero;
		internal static string Ref (IntPtr handle) => handle == IntPtr.Zero ? "n" : "h" + handle.ToInt64 ();
		static string Text (string token) => Encoding.UTF8.GetString (Convert.FromBase64String (token.Substring (1)));
		static string Encode (string text) => "s" + Convert.ToBase64String (Encoding.UTF8.GetBytes (text ?? ""));

		internal static object Peer (IntPtr handle)
		{
			object peer;
			peers.TryGetValue (handle, out peer);
			return peer;
		}

		internal static void AddPeer (IntPtr handle, object peer) => peers [handle] = peer;

		internal static IntPtr Proxy (object peer, params string[] request)
		{
			var handle = Handle (Send (request));
			AddPeer (handle, peer);
			return handle;
		}

		internal static string[] ClassNames (IntPtr jobject) => Text (Send ("classes", Ref (jobject))).Split (' ');
		internal static IntPtr Method (string classname, string name, string signature) => GetMethodID (FindClass (classname), name, signature);

		public static IntPtr FindClass (string classname) => Handle (Send ("find", classname));

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Handle (Send ("method", Ref (kls), name, signature));
		/// <summary>
		/// Resolves through the same request as an instance method, whereas JNI looks up static
		/// methods with a separate call.
		/// </summary>
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature);
		public static IntPtr GetObjectClass (IntPtr jobject) => Handle (Send ("class", Ref (jobject)));
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => Send ("instanceof", Ref (obj), Ref (clazz)) == "z1";
		public static string GetClassNameFromInstance (IntPtr jobject) => ClassNames (jobject) [0];
		/// <summary>
		/// NewGlobalRef returns the same handle and both delete calls do nothing, unlike JNI, where
		/// each creates or frees a reference.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) {}
		public static void DeleteLocalRef (IntPtr jobject) {}
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		public static IntPtr NewString (string text) => Handle (Send ("string", Encode (text)));
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => value == IntPtr.Zero ? null : Text (Send ("text", Ref (value)));

		static string Call (IntPtr jobject, IntPtr jmethod, JValue[] parms)
		{
			return Send (new [] { "call", Ref (jmethod), Ref (jobject) }.Concat (parms.Select (p => p.Token)).ToArray ());
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => CallObjectMethod (jclass, constructorId, constructorParameters);

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			// Always throws here, while Xamarin.Android creates the Java object for the given
			// managed type.
			throw new NotSupportedException ("Needs the Java wrappers that Xamarin generates");
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr constructorId, params JValue[] constructorParameters) {}
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) {}
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) {}
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Handle (Call (jobject, jmethod, parms));
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => int.Parse (Call (jobject, jmethod, parms).Substring (1));
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call (jobject, jmethod, parms);
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallObjectMethod (jclass, jmethod, parms);
		// Reached only through C# subclasses of Java classes, which this stand-in cannot create.
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallObjectMethod (jobject, jmethod, parms);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallIntMethod (jobject, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallVoidMethod (jobject, jmethod, parms);
	}
}
