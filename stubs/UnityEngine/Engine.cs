// Stand-in for the Unity engine's player loop: component lifecycle messages, coroutines, Invoke,
// SendMessage, Instantiate, Destroy and scene loading, run frame by frame by the Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal class PendingInvoke
	{
		public MonoBehaviour target;
		public string method;
		public float at;
		public float repeat;
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static bool buildingPrefab;
		internal static AsyncOperation pendingLoad;
		internal static string pendingScene;
		internal static float fixedAccumulator;

		internal static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLoad = null;
			pendingScene = null;
			fixedAccumulator = 0f;
			buildingPrefab = false;
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
		}

		internal static IEnumerable<Component> LiveComponents(Type type)
		{
			return LiveObjects().SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToList();
		}

		internal static bool IsLive(Component c)
		{
			if (c.destroyed || c.owner == null || !c.owner.activeInHierarchy)
				return false;
			return !(c is Behaviour b) || b.enabledState;
		}

		// ---- messages ----

		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (!methodCache.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				}
				found = list.ToArray();
				methodCache[(type, name)] = found;
			}
			return found;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			return Methods(type, name).FirstOrDefault();
		}

		internal static MethodInfo PickMethod(Type type, string name, object value)
		{
			MethodInfo[] ms = Methods(type, name);
			if (ms.Length <= 1)
				return ms.FirstOrDefault();
			int want = value == null ? 0 : 1;
			return ms.FirstOrDefault(m => m.GetParameters().Length == want) ?? ms[0];
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (value is IConvertible && (type.IsPrimitive || type.IsEnum))
			{
				if ((value is float || value is double) && type != typeof(float) && type != typeof(double))
					value = Math.Truncate(System.Convert.ToDouble(value));
				return System.Convert.ChangeType(value, type.IsEnum ? Enum.GetUnderlyingType(type) : type);
			}
			return value;
		}

		// Calls a message on one component; exceptions are logged and the frame goes on.
		internal static bool Call(Component c, string name, object arg = null, bool hasArg = false)
		{
			if (!(c is MonoBehaviour mb) || c.destroyed)
			{
				// The engine's own components get only Awake (a ParticleSystem or AudioSource that plays on awake).
				if (name == "Awake" && !c.destroyed)
					FindMethod(c.GetType(), name)?.Invoke(c, null);
				return false;
			}
			MethodInfo m = hasArg ? PickMethod(c.GetType(), name, arg) : Methods(c.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0) ?? FindMethod(c.GetType(), name);
			if (m == null)
				return false;
			Invoke(mb, m, arg);
			return true;
		}

		internal static void Invoke(MonoBehaviour target, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(arg, ps[0].ParameterType) };
			try
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine)
					StartCoroutine(target, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
		}

		internal static void SendMessage(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed)
						continue;
					MethodInfo m = PickMethod(c.GetType(), name, value);
					if (m == null)
						continue;
					received = true;
					Invoke(mb, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- lifecycle ----

		static IEnumerable<GameObject> Hierarchy(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToArray())
			{
				foreach (GameObject d in Hierarchy(c.gameObject))
					yield return d;
			}
		}

		internal static List<Component> ActiveBehaviours(GameObject g)
		{
			return Hierarchy(g).SelectMany(o => o.components).Where(IsLive).ToList();
		}

		internal static void ActivationChanged(GameObject g, List<Component> before)
		{
			foreach (GameObject o in Hierarchy(g).ToList())
			{
				if (!o.activeInHierarchy)
				{
					foreach (Component c in o.components.ToArray())
					{
						if (before.Contains(c))
							Call(c, "OnDisable");
					}
					coroutines.RemoveAll(co => co.owner != null && co.owner.owner == o);
					continue;
				}
				foreach (Component c in o.components.ToArray())
				{
					if (!c.awoken)
					{
						c.awoken = true;
						Call(c, "Awake");
					}
					if (IsLive(c) && !before.Contains(c))
						Call(c, "OnEnable");
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool wasLive)
		{
			bool live = IsLive(b);
			if (live && !wasLive)
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				Call(b, "OnEnable");
			}
			else if (!live && wasLive)
				Call(b, "OnDisable");
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (g.GetComponent(r.m_Type0) == null)
					AddComponent(g, r.m_Type0);
			}
			if (type == typeof(RectTransform))
				return g.transform as RectTransform ?? ToRect(g);
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = g;
			SerializedDefaults(c);
			g.components.Add(c);
			if (g.activeInHierarchy)
			{
				c.awoken = true;
				Call(c, "Awake");
				if (IsLive(c))
					Call(c, "OnEnable");
			}
			return c;
		}

		// As in Unity, a RectTransform takes the place of the plain Transform, keeping its pose and family.
		static RectTransform ToRect(GameObject g)
		{
			Transform t = g.transform;
			var r = new RectTransform { owner = g, localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale, parentTransform = t.parentTransform };
			r.children.AddRange(t.children);
			foreach (Transform ch in r.children)
				ch.parentTransform = r;
			if (r.parentTransform != null)
				r.parentTransform.children[r.parentTransform.children.IndexOf(t)] = r;
			g.components[g.components.IndexOf(t)] = r;
			g.transformComponent = r;
			return r;
		}

		// What Unity's serializer gives a new component: empty arrays and lists, "" strings.
		static void SerializedDefaults(Component c)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly)
					continue;
				if (f.FieldType == typeof(string))
					f.SetValue(c, "");
				else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] Fields(Type type)
		{
			if (!fieldCache.TryGetValue(type, out FieldInfo[] fs))
			{
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => !f.IsDefined(typeof(EngineStateAttribute))));
				}
				fs = list.ToArray();
				fieldCache[type] = fs;
			}
			return fs;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			GameObject root = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasPrefab = buildingPrefab;
			buildingPrefab = false;
			var made = new List<GameObject>();
			GameObject copy = CloneObject(root, map, made, true);
			buildingPrefab = wasPrefab;
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component src && !(src is Transform))
					CopyFields(src, (Component)pair.Value, map);
			}
			Transform t = copy.transform;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			if (position.HasValue)
				t.position = position.Value;
			if (rotation.HasValue)
				t.rotation = rotation.Value;
			foreach (GameObject g in made)
			{
				if (!g.activeInHierarchy)
					continue;
				foreach (Component c in g.components.ToArray())
				{
					c.awoken = true;
					Call(c, "Awake");
					if (IsLive(c))
						Call(c, "OnEnable");
				}
			}
			return map[original];
		}

		static GameObject CloneObject(GameObject src, Dictionary<Object, Object> map, List<GameObject> made, bool isRoot)
		{
			var g = new GameObject(isRoot ? src.name + "(Clone)" : src.name);
			if (src.transform is RectTransform)
				ToRect(g);
			made.Add(g);
			g.tag = src.tag;
			g.layer = src.layer;
			g.isStatic = src.isStatic;
			g.activeSelfState = src.activeSelfState;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = g;
				if (c is Behaviour b)
					((Behaviour)n).enabledState = b.enabledState;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CloneObject(child.gameObject, map, made, false);
				cg.transform.parentTransform = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}

		/// <summary>
		/// Every instance field is copied, private and unserialized ones included, and values that
		/// are neither engine objects, arrays nor lists are shared by reference. Unity's
		/// Instantiate copies only serialized fields and gives the clone its own copies of nested
		/// serializable objects.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a && a.Rank == 1)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list)
					n.Add(CopyValue(e, map));
				return n;
			}
			return v;
		}

		// ---- Destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// <summary>
		/// Destroying a Transform here only sets its destroyed flag and logs nothing. Unity refuses
		/// to destroy a Transform, logs an error and leaves it in place.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject g)
			{
				List<Component> live = ActiveBehaviours(g);
				foreach (GameObject o in Hierarchy(g).Reverse().ToList())
				{
					foreach (Component c in o.components.ToArray())
						Retire(c, live.Contains(c));
					o.destroyed = true;
					objects.Remove(o);
				}
				if (g.transform.parentTransform != null)
					g.transform.parentTransform.children.Remove(g.transform);
			}
			else if (obj is Component c && !(c is Transform))
			{
				Retire(c, IsLive(c));
				c.owner.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		static void Retire(Component c, bool live)
		{
			if (live)
				Call(c, "OnDisable");
			if (c.awoken)
				Call(c, "OnDestroy");
			c.destroyed = true;
			coroutines.RemoveAll(co => co.owner == c);
			invokes.RemoveAll(i => i.target == c);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, root = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && match(c)).ToList())
			{
				c.finished = true;
				coroutines.Remove(c);
			}
		}

		static void Advance(Coroutine c)
		{
			c.waitingOn = null;
			c.resumeAt = Time.frameCount;
			while (!c.finished)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					moved = false;
					c.stack.Clear();
				}
				if (c.finished)
					return;
				if (!moved)
				{
					if (c.stack.Count > 0)
						c.stack.Pop();
					if (c.stack.Count == 0)
					{
						c.finished = true;
						coroutines.Remove(c);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w)
				{
					c.waitingOn = w;
					c.resumeAt = Time.time + w.seconds;
				}
				else if (y is Coroutine || y is AsyncOperation || y is WaitForEndOfFrame || y is WaitForFixedUpdate)
					c.waitingOn = y;
				else
				{
					c.waitingOn = null;
					c.resumeAt = Time.frameCount;
				}
				return;
			}
		}

		static bool Alive(Coroutine c)
		{
			if (c.finished)
				return false;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
			{
				c.finished = true;
				coroutines.Remove(c);
				return false;
			}
			return true;
		}

		internal static void RunCoroutines(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (Alive(c) && ready(c))
					Advance(c);
			}
		}

		internal static bool ReadyInUpdate(Coroutine c)
		{
			switch (c.waitingOn)
			{
				case null:
					return c.resumeAt < Time.frameCount;
				case WaitForSeconds _:
					return Time.time >= c.resumeAt;
				case Coroutine other:
					return other.finished;
				case AsyncOperation op:
					return op.isDone;
				default:
					return false;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void RunInvokes()
		{
			foreach (PendingInvoke i in invokes.Where(i => Time.time >= i.at).ToList())
			{
				if (!invokes.Contains(i))
					continue;
				if (i.target.destroyed)
				{
					invokes.Remove(i);
					continue;
				}
				if (i.repeat > 0f)
					i.at += i.repeat;
				else
					invokes.Remove(i);
				MethodInfo m = Methods(i.target.GetType(), i.method).FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
					continue;
				}
				try
				{
					m.Invoke(i.target, new object[0]);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException ?? e);
				}
			}
		}

		// ---- the frame ----

		static void Broadcast(string message)
		{
			foreach (GameObject g in objects.ToList())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (IsLive(c) && c.started)
						Call(c, message);
				}
			}
		}

		static void RunStarts()
		{
			foreach (GameObject g in objects.ToList())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (!c.started && IsLive(c))
					{
						c.started = true;
						Call(c, "Start");
					}
				}
			}
		}

		internal static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			RunStarts();
			if (Time.timeScale > 0f)
			{
				fixedAccumulator += Time.deltaTime;
				// This catch-up loop has no upper bound, while Unity caps the time fed to fixed
				// steps in one frame by Time.maximumDeltaTime. A long frame here can therefore run
				// more FixedUpdate steps than it would in Unity.
				while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Broadcast("FixedUpdate");
					Physics.Step(Time.fixedDeltaTime);
					RunCoroutines(c => c.waitingOn is WaitForFixedUpdate);
				}
			}
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(ReadyInUpdate);
			Broadcast("LateUpdate");
			AudioSource.StepAll(Time.unscaledDeltaTime);
			RunCoroutines(c => c.waitingOn is WaitForEndOfFrame);
			RunDestroys();
			SceneManager.EndOfFrame();
			// What the loaded scene's objects destroyed while waking is gone before the next frame.
			RunDestroys();
		}

		internal static void RunDestroys()
		{
			foreach (var d in destroys.Where(d => Time.time >= d.Value).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}
	}
}
