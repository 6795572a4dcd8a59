// Stand-in for the phone: Unity's JNI calls, answered by stand-ins of the plugin's Java classes.
// FindClass("up/X") gives the static class up.X (stubs/Phone); Java objects are handles into a table.
// As on the phone, at most 512 local references live at once; one more aborts the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct jvalue
	{
		public bool z;
		public int i;
		public long j;
		public float f;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		// Handle n is refs[n]; handle 0 is Java null.
		static readonly List<object> refs = new List<object> { null };
		static int locals;

		static IntPtr Ref(object o)
		{
			if (o == null) return IntPtr.Zero;
			refs.Add(o);
			return new IntPtr(refs.Count - 1);
		}
		static object Obj(IntPtr h) { return refs[(int)h]; }

		static IntPtr Local(object o)
		{
			if (o != null && ++locals > 512) throw new Exception("JNI ERROR (app bug): local reference table overflow (max=512)");
			return Ref(o);
		}

		public static void DeleteLocalRef(IntPtr obj)
		{
			if (obj == IntPtr.Zero) return;
			refs[(int)obj] = null;
			locals--;
		}

		/// <summary>A fresh start of the app: no local reference is held.</summary>
		internal static void Reset() { locals = 0; }

		public static int AttachCurrentThread() { return 0; }
		public static void ExceptionClear() { }

		public static IntPtr FindClass(string name)
		{
			Type t = name == "java/lang/String" ? typeof(string) : typeof(AndroidJNI).Assembly.GetType(name.Replace('/', '.'));
			if (t == null) throw new Exception("java.lang.NoClassDefFoundError: " + name);
			return Local(t);
		}

		/// <summary>The static method of that Java name whose parameter and return types are those of the signature.</summary>
		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig)
		{
			var types = new List<Type>();
			for (int p = 1; p < sig.Length; ) { if (sig[p] == ')') p++; else types.Add(JavaType(sig, ref p)); }
			Type ret = types[types.Count - 1];
			types.RemoveAt(types.Count - 1);
			MethodInfo m = ((Type)Obj(clazz)).GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x =>
				x.Name == name && x.ReturnType == ret && x.GetParameters().Select(q => q.ParameterType).SequenceEqual(types));
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + name + sig);
			return Ref(m);
		}

		static Type JavaType(string sig, ref int p)
		{
			char c = sig[p++];
			if (c == '[') return JavaType(sig, ref p).MakeArrayType();
			if (c != 'L') return new[] { typeof(bool), typeof(byte), typeof(int), typeof(long), typeof(float), typeof(void) }["ZBIJFV".IndexOf(c)];
			int end = sig.IndexOf(';', p);
			string cls = sig.Substring(p, end - p);
			p = end + 1;
			return cls == "java/lang/String" ? typeof(string) : typeof(object);
		}

		public static IntPtr NewStringUTF(string s) { return Local(s); }
		public static IntPtr ToByteArray(byte[] a) { return Local(a.Clone()); }
		public static IntPtr ToIntArray(int[] a) { return Local(a.Clone()); }
		public static byte[] FromByteArray(IntPtr a) { return (byte[])((byte[])Obj(a)).Clone(); }
		public static IntPtr NewObjectArray(int size, IntPtr clazz, IntPtr obj) { return Local(Array.CreateInstance((Type)Obj(clazz), size)); }
		public static void SetObjectArrayElement(IntPtr array, int index, IntPtr obj) { ((Array)Obj(array)).SetValue(Obj(obj), index); }

		/// <summary>Decodes each slot by the method's (= the signature's) parameter types, records the call and runs it.</summary>
		static object Call(IntPtr method, jvalue[] args)
		{
			var m = (MethodInfo)Obj(method);
			ParameterInfo[] ps = m.GetParameters();
			var a = new object[ps.Length];
			for (int n = 0; n < ps.Length; n++)
			{
				Type t = ps[n].ParameterType;
				jvalue v = args[n];
				a[n] = t == typeof(bool) ? v.z : t == typeof(int) ? v.i : t == typeof(long) ? v.j : t == typeof(float) ? v.f : Obj(v.l);
			}
			up.Phone.calls.Add(new up.Phone.Call { cls = "up/" + m.DeclaringType.Name, method = m.Name, args = a });
			return m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, a, null);
		}

		public static void CallStaticVoidMethod(IntPtr c, IntPtr m, jvalue[] args) { Call(m, args); }
		public static bool CallStaticBooleanMethod(IntPtr c, IntPtr m, jvalue[] args) { return (bool)Call(m, args); }
		public static int CallStaticIntMethod(IntPtr c, IntPtr m, jvalue[] args) { return (int)Call(m, args); }
		public static float CallStaticFloatMethod(IntPtr c, IntPtr m, jvalue[] args) { return (float)Call(m, args); }
		public static string CallStaticStringMethod(IntPtr c, IntPtr m, jvalue[] args) { return (string)Call(m, args); }
		public static IntPtr CallStaticObjectMethod(IntPtr c, IntPtr m, jvalue[] args) { return Local(Call(m, args)); }
	}
}
