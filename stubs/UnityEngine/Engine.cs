// Stand-in for the Unity engine's player loop: frames, MonoBehaviour messages, coroutines, time and scenes.
// The host (the start program or a test) registers scene builders and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<int, Action> scenesByIndex = new Dictionary<int, Action>();
		static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
		static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLevel = -1;
		static float fixedAccumulator;

		/// <summary>Exceptions thrown by scripts: logged and kept, and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>Registers the builder that creates the objects a scene holds.</summary>
		public static void RegisterScene(int index, string name, Action build)
		{
			scenesByIndex[index] = build;
			sceneIndex[name] = index;
		}

		/// <summary>A prefab: kept out of the scene, copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isAsset = true;
			go.keepOnLoad = true;
			return go;
		}

		/// <summary>Loads a scene at once, as the player does at launch.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad && go.transform.parent == null) go.DestroyNow();
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneIndex.FirstOrDefault(p => p.Value == index).Key;
			scenesByIndex[index]();
			// The destroys that Awake asked for (duplicates of the kept managers) are done before any Start.
			foreach (Object o in pendingDestroy.ToArray()) Object.DestroyImmediate(o);
			pendingDestroy.Clear();
		}

		internal static void RequestLevel(string name) { pendingLevel = sceneIndex[name]; }

		internal static AsyncOperation LoadAsync(int index)
		{
			var op = new AsyncOperation(index);
			loading.Add(op);
			return op;
		}

		/// <summary>Forgets every object, scene, preference and input: a fresh launch.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray()) go.DestroyNow();
			GameObject.all.Clear();
			pendingDestroy.Clear(); loading.Clear(); exceptions.Clear();
			scenesByIndex.Clear(); sceneIndex.Clear();
			pendingLevel = -1; fixedAccumulator = 0;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Application.openedUrls.Clear();
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			up.Phone.Reset();
			AndroidJNI.Reset();
			FB.Reset();
		}

		/// <summary>Runs one frame of dt real seconds.</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			Time.Advance(dt);
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			// At most 50 fixed steps run per frame, which is 1 second at the default 0.02; Unity
			// instead caps a frame's time at Time.maximumDeltaTime, a third of a second by
			// default.
			for (int i = 0; fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0 && i < 50; i++)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			RunStarts();
			Broadcast("Update");
			StepCoroutines();
			Broadcast("LateUpdate");
			foreach (AsyncOperation op in loading.ToArray())
			{
				if (op.Advance()) { loading.Remove(op); pendingLevel = op.level; }
			}
			foreach (Object o in pendingDestroy.ToArray()) Object.DestroyImmediate(o);
			pendingDestroy.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
				foreach (AsyncOperation op in AsyncOperation.activating.ToArray()) op.Finish();
			}
			Input.EndFrame();
		}

		public static void Frames(int count, float dt = 1f / 60f)
		{
			for (int i = 0; i < count; i++) Frame(dt);
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void RunFor(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds; t += dt) Frame(dt);
		}

		/// <summary>The operating system sends the app to the background (true) or back (false).</summary>
		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused, true); }

		static IEnumerable<MonoBehaviour> Behaviours(bool includeDisabled = false)
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && (includeDisabled || mb.enabled)) yield return mb;
			}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var todo = Behaviours().Where(b => !b.started).ToList();
				if (todo.Count == 0) return;
				foreach (MonoBehaviour b in todo)
				{
					if (b.started || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static void Broadcast(string message, object arg = null, bool withArg = false)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				if (!b.started && message != "OnApplicationPause") continue;
				Call(b, message, withArg ? new[] { arg } : null);
			}
		}

		static void StepCoroutines()
		{
			foreach (MonoBehaviour b in Behaviours(true))
				foreach (Coroutine co in b.coroutines.ToArray())
					if (!co.done && co.lastFrame != Time.frameCount && co.Ready()) co.Step();
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message method if the script has it; an exception is logged, as Unity does.</summary>
		internal static void Call(Behaviour b, string message, object[] args = null)
		{
			MethodInfo m = FindMethod(b.GetType(), message);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args ?? new object[] { null });
				if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Awaken(Component c)
		{
			if (!(c is Behaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		/// <summary>Runs Awake/OnEnable or OnDisable below an object whose active state changed.</summary>
		internal static void ChangeActive(GameObject root, bool active, bool checkHierarchy = true)
		{
			foreach (GameObject go in root.transform.Hierarchy().ToArray())
			{
				if (checkHierarchy && active && !go.activeInHierarchy) continue;
				if (!active && go != root && !go.activeSelf) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is Behaviour b)) continue;
					if (active) { if (!b.awoken) Awaken(b); else if (b.enabled) Call(b, "OnEnable"); }
					else if (b.awoken)
					{
						if (b.enabled) Call(b, "OnDisable");
						(b as MonoBehaviour)?.StopAllCoroutines();
					}
				}
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}


	/// <summary>A running coroutine: a stack of nested IEnumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly string methodName;
		internal bool done;
		internal int lastFrame = -1;
		object waitFor;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal bool Holds(IEnumerator routine) { return stack.Contains(routine); }

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		internal bool Ready()
		{
			switch (waitFor)
			{
				case WaitForSeconds _: return Time.time >= resumeAt;
				case Coroutine c: return c.done;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
				default: return true;
			}
		}

		internal void Step()
		{
			lastFrame = Time.frameCount;
			waitFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Engine.Report(e); Stop(); return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = current;
				if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal static readonly List<AsyncOperation> activating = new List<AsyncOperation>();
		internal readonly int level;

		internal AsyncOperation(int level) { this.level = level; }

		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public float progress { get; private set; }
		public bool isDone { get; private set; }

		/// <summary>Loading moves on each frame and holds at 0.9 until activation is allowed.</summary>
		internal bool Advance()
		{
			// Progress climbs a fixed 0.25 a frame (0.25, 0.5, 0.75, then held at 0.9) whatever is
			// loaded, whereas in Unity it follows the actual load.
			progress = Math.Min(0.9f, progress + 0.25f);
			if (progress < 0.9f || !allowSceneActivation) return false;
			activating.Add(this);
			return true;
		}

		internal void Finish()
		{
			activating.Remove(this);
			progress = 1f;
			isDone = true;
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = 0;
			timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
		}
	}
}
