// Stand-in for the Unity 4 engine: the player loop (life cycle, messages, coroutines, Invoke, Destroy, scene loading, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the player loop over static lists. Frame advances time, runs the fixed steps with
	/// FixedUpdate and physics, then mouse messages, Start, Update, the AfterUpdate hook, Invoke,
	/// coroutines, LateUpdate and the OnGUI passes, and ends with end-of-frame destroys and any
	/// pending scene load. Objects made while a scene, prefab or clone is built are held until the
	/// outermost EndBuild, so Awake and OnEnable run only once the whole tree and its copied fields
	/// are in place. Objects built for a prefab or bundle are assets and never run. Message methods
	/// are found by reflection per type and name, then cached.
	/// </summary>
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal string method;
		internal object waitFor;
		internal float resumeAt;
		internal bool done;
		internal int steppedFrame = -1;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<GameObject> held = new List<GameObject>();
		static int building, buildingAsset;
		static readonly List<Coroutine> routines = new List<Coroutine>();
		class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		static AsyncOperation pendingOp;
		internal static bool inFrame;
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		internal static void Reset()
		{
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear(); scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear(); held.Clear();
			building = buildingAsset = 0;
			routines.Clear(); invokes.Clear(); doomed.Clear();
			pendingLevel = null; pendingOp = null; inFrame = false; mouseDownOn = null;
		}

		// ---- objects ----
		internal static void Register(GameObject go)
		{
			if (buildingAsset > 0) { go.isAsset = true; return; }
			objects.Add(go);
			if (building > 0) { go.held = true; held.Add(go); }
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.held && go.activeInHierarchy) yield return go;
		}

		static bool Running(GameObject go) { return !go.destroyed && !go.held && !go.isAsset && go.activeInHierarchy; }

		internal static void BeginBuild(bool asset) { building++; if (asset) buildingAsset++; }
		internal static void EndBuild(bool asset)
		{
			if (asset) buildingAsset--;
			if (--building > 0) return;
			GameObject[] list = held.ToArray();
			held.Clear();
			foreach (GameObject go in list) go.held = false;
			foreach (GameObject go in list) if (go.transform.parent == null) Activate(go);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Running(c.go)) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.enabled && !mb.live && !mb.destroyed && Running(mb.go)) { mb.live = true; Call(mb, "OnEnable", null, false); }
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (!mb.live) return;
			mb.live = false;
			Call(mb, "OnDisable", null, false);
		}

		static void Activate(GameObject go)
		{
			if (!Running(go)) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Wake((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) { Sleep((MonoBehaviour)c); StopRoutines((MonoBehaviour)c, null); }
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeFlag) Deactivate(child.gameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeFlag == value) return;
			bool was = go.activeInHierarchy;
			go.activeFlag = value;
			HierarchyChanged(go, was);
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (go.held || go.isAsset || go.destroyed) return;
			bool now = go.activeInHierarchy;
			if (!wasActive && now) Activate(go);
			else if (wasActive && !now) Deactivate(go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || !Running(b.go)) return;
			if (b.enabled) Wake(mb); else Sleep(mb);
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			Component comp = (Component)obj;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null)
			{
				Sleep(mb);
				if (mb.awoken) Call(mb, "OnDestroy", null, false);
				StopRoutines(mb, null);
				CancelInvoke(mb, null);
			}
			comp.destroyed = true;
			// Unity refuses to destroy a Transform and logs an error; here the Transform is marked
			// destroyed but stays in its object's component list.
			if (!(comp is Transform) || comp.go.destroyed) comp.go.components.Remove(comp);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + "|" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> l = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !l.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) l.Add(m);
			methodCache[key] = found = l.ToArray();
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Methods(mb.GetType(), name).Length > 0; }

		// Calls a message on one script; an exception is logged, as Unity does, and the game goes on.
		internal static object Call(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			MethodInfo chosen = null;
			foreach (MethodInfo m in Methods(mb.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { chosen = m; break; }
				if (chosen == null) chosen = m;
			}
			if (chosen == null) return null;
			object[] args = null;
			if (chosen.GetParameters().Length == 1)
			{
				Type pt = chosen.GetParameters()[0].ParameterType;
				args = new[] { hasValue && (value == null || pt.IsInstanceOfType(value)) ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { return chosen.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// A message that returns IEnumerator runs as a coroutine, as Start and SendMessage do in Unity.
		internal static void Message(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			IEnumerator e = Call(mb, name, value, hasValue) as IEnumerator;
			if (e != null) StartRoutine(mb, e, name);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !Has(mb, name)) continue;
					received = true;
					Message(mb, name, value, hasValue);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Every enabled script on an active object, in scene order.
		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.enabled && mb.awoken) l.Add(mb);
				}
			return l;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string method)
		{
			Coroutine co = new Coroutine { owner = owner, body = body, method = method };
			// Unity logs an error for a coroutine started on an inactive object; here any object
			// that is not running gets a coroutine that is already done, and nothing is logged.
			if (!Running(owner.go)) { co.done = true; return co; }
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			try
			{
				if (!co.body.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; Debug.LogException(e); return; }
			object y = co.body.Current;
			co.waitFor = y;
			if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator) co.waitFor = StartRoutine(co.owner, (IEnumerator)y, null);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done || co.steppedFrame == Time.frameCount) continue;
				if (co.owner.destroyed || !Running(co.owner.go)) { co.done = true; continue; }
				if (Ready(co)) Step(co);
			}
			routines.RemoveAll(c => c.done);
		}

		internal static void StopRoutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in routines)
				if (co.owner == owner && (method == null || co.method == method)) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.due || !Running(i.owner.go) || !invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, 0.0001f);
				Call(i.owner, i.method, null, false);
			}
		}

		// ---- the frame ----
		internal static void Frame()
		{
			inFrame = true;
			try
			{
				Time.Advance();
				Input.BeginFrame();
				float frameTime = Time.time, frameDelta = Time.deltaTime;
				while (Time.fixedTime + Time.fixedDeltaTime <= frameTime)
				{
					// Inside a fixed step, time and deltaTime are the step's, as in Unity.
					Time.fixedTime += Time.fixedDeltaTime;
					Time.time = Time.fixedTime; Time.deltaTime = Time.fixedDeltaTime;
					// Unity runs a new script's Start ahead of its first FixedUpdate; here scripts
					// not yet started are skipped, so a new script gets its first FixedUpdate only
					// in the frame after its Start.
					foreach (MonoBehaviour mb in Scripts()) if (mb.started && !mb.destroyed) Message(mb, "FixedUpdate", null, false);
					Physics.Step();
				}
				Time.time = frameTime; Time.deltaTime = frameDelta;
				SendMouseEvents();
				foreach (MonoBehaviour mb in Scripts())
					if (!mb.started && !mb.destroyed && mb.enabled) { mb.started = true; Message(mb, "Start", null, false); }
				foreach (MonoBehaviour mb in Scripts()) if (mb.started && !mb.destroyed && mb.enabled) Message(mb, "Update", null, false);
				if (StandIn.AfterUpdate != null) StandIn.AfterUpdate();
				RunInvokes();
				RunRoutines();
				foreach (MonoBehaviour mb in Scripts()) if (mb.started && !mb.destroyed && mb.enabled) Message(mb, "LateUpdate", null, false);
				for (int pass = 0, passes = GUI.Passes; pass < passes; pass++)
				{
					GUI.BeginPass(pass);
					foreach (MonoBehaviour mb in Scripts())
						if (mb.started && !mb.destroyed && mb.enabled && Has(mb, "OnGUI")) { GUI.BeginScript(); Message(mb, "OnGUI", null, false); GUI.EndScript(); }
				}
				GUI.EndFrame();
				EndOfFrame();
				Input.EndFrame();
			}
			finally { inFrame = false; }
		}

		// OnMouseDown goes to the collider under the mouse (through the main camera) when the left button goes down,
		// OnMouseUp to that same object when it comes up.
		static GameObject mouseDownOn;
		static void SendMouseEvents()
		{
			RaycastHit hit;
			// Only OnMouseDown and OnMouseUp are sent; Unity also sends OnMouseEnter, OnMouseOver,
			// OnMouseExit, OnMouseDrag and OnMouseUpAsButton.
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				mouseDownOn = hit.collider.gameObject;
				mouseDownOn.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetKeyUp(KeyCode.Mouse0) && mouseDownOn != null)
			{
				mouseDownOn.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseDownOn = null;
			}
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null) PerformLoad();
		}

		// ---- scenes ----
		internal static AsyncOperation RequestLoad(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pendingLevel = name;
			pendingOp = new AsyncOperation();
			AsyncOperation op = pendingOp;
			if (!inFrame) PerformLoad();
			return op;
		}

		static void PerformLoad()
		{
			string name = pendingLevel;
			AsyncOperation op = pendingOp;
			pendingLevel = null; pendingOp = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			doomed.RemoveAll(d => !d.Key);
			Application.loadedLevelName = name;
			StandIn.Print("[scene] " + name);
			BeginBuild(false);
			try { scenes[name](); } finally { EndBuild(false); }
			op.isDone = true;
		}

		// ---- prefabs and Instantiate ----
		internal static GameObject Prefab(string name)
		{
			GameObject p;
			if (prefabs.TryGetValue(name, out p)) return p;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(name, out build)) return null;
			BeginBuild(true);
			try { p = build(); } finally { EndBuild(true); }
			p.name = name;
			return prefabs[name] = p;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			BeginBuild(false);
			try
			{
				copy = CopyTree(src, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				copy.name = src.name + "(Clone)";
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			}
			finally { EndBuild(false); }
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go; map[src.transform] = go.transform;
			go.tag = src.tag; go.layer = src.layer; go.activeFlag = src.activeFlag;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// A script in a scene or prefab gets its serialized fields as Unity's loader gives them: a string is
		// empty, a list or array is empty and a serializable class is there, never null.
		internal static void FillSerialized(object obj, int depth)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
					Type ft = f.FieldType;
					if (f.GetValue(obj) != null || !Serializable(ft) || typeof(Object).IsAssignableFrom(ft) || ft.IsValueType) continue;
					if (ft == typeof(string)) f.SetValue(obj, "");
					else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
					else if (depth < 7 && !ft.IsAbstract)
					{
						object v = New(ft);
						if (!(v is IList)) FillSerialized(v, depth + 1);
						f.SetValue(obj, v);
					}
				}
		}

		// Unity's loader makes a serialized class with its field initializers, or bare when it has no
		// constructor without parameters.
		static object New(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}

		// Copies what Unity would serialize: public and [SerializeField] fields of the game's scripts,
		// and every own field of the engine's components. Behaviour.enabled is carried too.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!Serializable(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map, 0));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine") || (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t));
		}

		static object Remap(object value, Dictionary<Object, Object> map, int depth)
		{
			// A null string, array, list or serializable class stays null in the copy, where
			// Unity's serializer gives the clone an empty one.
			if (value == null) return null;
			Object o = value as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array arr = value as Array;
			if (arr != null)
			{
				Array n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) n.SetValue(Remap(arr.GetValue(i), map, depth), i);
				return n;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) n.Add(Remap(item, map, depth));
				return n;
			}
			Type t = value.GetType();
			if (t.IsClass && t != typeof(string) && depth < 8)
			{
				object n = New(t);
				// Only the public fields of a nested class are carried over. Unity also carries
				// its [SerializeField] private fields, which here stay as New made them.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (!f.IsInitOnly && Serializable(f.FieldType)) f.SetValue(n, Remap(f.GetValue(value), map, depth + 1));
				return n;
			}
			return value;
		}
	}
}
