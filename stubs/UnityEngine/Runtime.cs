// Stand-in for the Unity 4 player internals: object registry, lifecycle messages, coroutines, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal static List<GameObject> objects = new List<GameObject>();      // every live GameObject, prefabs too, in creation order
		internal static List<Component> components = new List<Component>();    // every live component, in creation order
		internal static bool building;
		internal static List<Component> built = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static GameObject mouseOver;

		internal static void RegisterObject(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsPrefab) yield return go;
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.m_GameObject = go;
			go.m_Components.Add(c);
			components.Add(c);
			if (c is MonoBehaviour) unstarted.Add((MonoBehaviour)c);
			if (go.m_Transform == null && c is Transform) go.m_Transform = (Transform)c;
		}

		internal static Component[] ToArray(List<Component> l, Type type)
		{
			Array arr = Array.CreateInstance(type, l.Count);
			for (int i = 0; i < l.Count; i++) arr.SetValue(l[i], i);
			return (Component[])arr;
		}

		static Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found)) return found;
			found = typeof(Object).Assembly.GetType("UnityEngine." + name);
			if (found == null)
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					try { foreach (Type t in a.GetTypes()) if (t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; } }
					catch (ReflectionTypeLoadException) { }
					if (found != null) break;
				}
			s_Types[name] = found;
			return found;
		}

		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> l = new List<GameObject>();
			AddSubtree(go.m_Transform, l);
			return l;
		}
		static void AddSubtree(Transform t, List<GameObject> l)
		{
			l.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) AddSubtree(c, l);
		}

		// ---------- lifecycle ----------

		static bool IsEnabled(Component c) { Behaviour b = c as Behaviour; return b == null || b.m_Enabled; }

		internal static void OnComponentAdded(Component c)
		{
			GameObject go = c.m_GameObject;
			if (go.m_IsPrefab) return;
			if (building) { c.m_InBuild = true; built.Add(c); return; }
			if (go.activeInHierarchy) AwakeAndEnable(c);
		}

		internal static void AwakeAndEnable(Component c)
		{
			if (c.m_InBuild || c.m_Destroyed || c.m_GameObject.m_IsPrefab) return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Send(c, "Awake");
			}
			if (!c.m_Destroyed && c.m_GameObject.activeInHierarchy && IsEnabled(c) && !c.m_EnableSent)
			{
				c.m_EnableSent = true;
				c.OnEngineEnable();
				Send(c, "OnEnable");
			}
		}

		internal static void Disable(Component c)
		{
			if (!c.m_EnableSent) return;
			c.m_EnableSent = false;
			c.OnEngineDisable();
			Send(c, "OnDisable");
		}

		internal static void ChangeActivation(GameObject go, Action change)
		{
			List<GameObject> sub = Subtree(go);
			bool[] before = new bool[sub.Count];
			for (int i = 0; i < sub.Count; i++) before[i] = sub[i].activeInHierarchy;
			change();
			for (int i = 0; i < sub.Count; i++)
			{
				GameObject g = sub[i];
				bool now = g.activeInHierarchy;
				if (now == before[i]) continue;
				if (now) Activated(g); else Deactivated(g);
			}
		}

		static void Activated(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!go.activeInHierarchy) break;
				AwakeAndEnable(c);
			}
		}

		static void Deactivated(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) Disable(c);
			StopCoroutinesOf(go);
			if (mouseOver == go) mouseOver = null;
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			if (b.m_InBuild || !b.m_Awoken || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
			if (b.m_Enabled)
			{
				if (b.m_EnableSent) return;
				b.m_EnableSent = true;
				b.OnEngineEnable();
				Send(b, "OnEnable");
			}
			else Disable(b);
		}

		internal static void SetParent(Transform t, Transform newParent)
		{
			if (newParent == t.m_Parent) return;
			if (newParent != null && newParent.IsChildOf(t)) { Debug.LogError("Can't make a transform a child of itself"); return; }
			Vector3 pos = t.position;
			Quaternion rot = t.rotation;
			Vector3 scale = t.lossyScale;
			ChangeActivation(t.m_GameObject, () =>
			{
				if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
				t.m_Parent = newParent;
				if (newParent != null) newParent.m_Children.Add(t);
				t.position = pos;
				t.rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				t.m_LocalScale = new Vector3(ps.x == 0f ? 0f : scale.x / ps.x, ps.y == 0f ? 0f : scale.y / ps.y, ps.z == 0f ? 0f : scale.z / ps.z);
			});
		}

		// building mode: the host's scene builder runs, then Awake/OnEnable go to what it created
		internal static void Build(string level)
		{
			building = true;
			List<Component> list;
			try
			{
				if (Engine.SceneBuilder != null) Engine.SceneBuilder(level);
			}
			finally
			{
				building = false;
				list = new List<Component>(built);
				built.Clear();
				foreach (Component c in list) c.m_InBuild = false;
			}
			foreach (Component c in list)
				if (!c.m_Destroyed && c.m_GameObject.activeInHierarchy) AwakeAndEnable(c);
		}

		internal static GameObject MakePrefab(GameObject go)
		{
			if (go.m_Transform.m_Parent != null) SetParent(go.m_Transform, null);
			foreach (GameObject g in Subtree(go))
			{
				foreach (Component c in g.m_Components)
				{
					if (c.m_InBuild) { c.m_InBuild = false; built.Remove(c); }
					c.m_EnableSent = false;
				}
				StopCoroutinesOf(g);
				g.m_IsPrefab = true;
			}
			return go;
		}

		// ---------- messages ----------

		static Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// the methods named so, most derived class first
		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] ms;
			if (byName.TryGetValue(name, out ms)) return ms;
			List<MethodInfo> l = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add(m);
				if (l.Count > 0) break;
			}
			byName[name] = ms = l.ToArray();
			return ms;
		}

		internal static bool HasMessage(Component c, string name) { return c is MonoBehaviour && Methods(c.GetType(), name).Length > 0; }

		static Dictionary<MethodInfo, ParameterInfo[]> s_Params = new Dictionary<MethodInfo, ParameterInfo[]>();
		static ParameterInfo[] Params(MethodInfo m)
		{
			ParameterInfo[] ps;
			if (!s_Params.TryGetValue(m, out ps)) s_Params[m] = ps = m.GetParameters();
			return ps;
		}

		static MethodInfo Pick(MethodInfo[] ms, bool withArg)
		{
			foreach (MethodInfo m in ms) if ((Params(m).Length == 1) == withArg) return m;
			return ms.Length > 0 ? ms[0] : null;
		}

		// calls a message on one component: lifecycle messages take no argument
		internal static bool Send(Component c, string name) { return Invoke(c, name, false, null); }
		internal static bool Send(Component c, string name, object arg) { return Invoke(c, name, true, arg); }

		static bool Invoke(Component c, string name, bool withArg, object arg)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.m_Destroyed) return false;
			MethodInfo m = Pick(Methods(c.GetType(), name), withArg);
			if (m == null) return false;
			ParameterInfo[] ps = Params(m);
			object[] args = null;
			if (ps.Length == 1) args = new object[] { ConvertArg(arg, ps[0].ParameterType) };
			object result = null;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(mb, routine, null);
			return true;
		}

		static object ConvertArg(object arg, Type t)
		{
			if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(arg)) return arg;
			try { if (arg is IConvertible && (t.IsPrimitive || t.IsEnum)) return t.IsEnum ? Enum.ToObject(t, arg) : Convert.ChangeType(arg, t); }
			catch (Exception) { }
			return arg;
		}

		internal static IEnumerator InvokeForRoutine(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Pick(Methods(mb.GetType(), name), arg != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			try { return (IEnumerator)m.Invoke(mb, ps.Length == 1 ? new object[] { ConvertArg(arg, ps[0].ParameterType) } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		// SendMessage on one object: every script, enabled or not; not to inactive objects
		internal static bool SendMessageTo(GameObject go, string name, object value)
		{
			if (go.m_Destroyed || !go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed) found |= Invoke(c, name, value != null, value);
			return found;
		}

		internal static void LogException(Exception e)
		{
			if (e == null) return;
			Engine.Errors.Add(e);
			string where = "";
			if (e.StackTrace != null)
			{
				string[] lines = e.StackTrace.Split('\n');
				if (lines.Length > 0) where = " " + lines[0].Trim();
			}
			Console.WriteLine(e.GetType().Name + ": " + e.Message + where);
			Console.Error.WriteLine(e.ToString());
		}

		// ---------- coroutines ----------

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Routine = routine;
			co.m_Owner = mb;
			co.m_MethodName = name;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.m_Done) return;
			bool more;
			try { more = co.m_Routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.m_Done) return;
			if (!more) { Finish(co); return; }
			object y = co.m_Routine.Current;
			co.m_WaitFrame = Time.frameCount;
			co.m_Wait = 0;
			if (y is WaitForSeconds) { co.m_Wait = 1; co.m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds; }
			else if (y is WaitForEndOfFrame) co.m_Wait = 2;
			else
			{
				Coroutine child = y as Coroutine;
				if (child == null && y is IEnumerator) child = StartCoroutine(co.m_Owner, (IEnumerator)y, null);
				if (child != null && !child.m_Done) { co.m_Wait = 3; child.m_Waiters.Add(co); }
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			coroutines.Remove(co);
			foreach (Coroutine w in co.m_Waiters.ToArray())
				if (!w.m_Done && w.m_Wait == 3) Step(w);
		}

		static void Stop(Coroutine co)
		{
			co.m_Done = true;
			coroutines.Remove(co);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.m_Owner == (object)mb && (name == null || co.m_MethodName == name)) Stop(co);
		}

		static void StopCoroutinesOf(GameObject go)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.m_Owner.m_GameObject == (object)go) Stop(co);
		}

		// kind: 0 after Update (null, WaitForSeconds), 2 end of frame
		internal static void ResumeCoroutines(int kind)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.m_Done) continue;
				bool go;
				if (kind == 0)
					go = (co.m_Wait == 0 && co.m_WaitFrame < Time.frameCount)
						|| (co.m_Wait == 1 && co.m_WaitFrame < Time.frameCount && Time.s_Time >= co.m_WaitUntil - 1e-5);
				else go = co.m_Wait == kind;
				if (go) Step(co);
			}
		}

		// ---------- destruction ----------

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
		}

		internal static void ProcessDestroys()
		{
			List<Object> due = new List<Object>();
			for (int i = 0; i < pendingDestroy.Count; i++)
				if (pendingDestroy[i].Value <= Time.s_Time + 1e-5) { due.Add(pendingDestroy[i].Key); pendingDestroy.RemoveAt(i); i--; }
			foreach (Object o in due) DestroyNow(o);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> sub = Subtree(go);
				foreach (GameObject g in sub) foreach (Component c in g.m_Components.ToArray()) Disable(c);
				foreach (GameObject g in sub) foreach (Component c in g.m_Components.ToArray()) if (c.m_Awoken) Send(c, "OnDestroy");
				if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				foreach (GameObject g in sub)
				{
					StopCoroutinesOf(g);
					foreach (Component c in g.m_Components) { c.m_Destroyed = true; components.Remove(c); }
					g.m_Destroyed = true;
					objects.Remove(g);
					if (mouseOver == g) mouseOver = null;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
				Disable(comp);
				if (comp.m_Awoken) Send(comp, "OnDestroy");
				if (comp is MonoBehaviour) StopCoroutines((MonoBehaviour)comp, null);
				comp.m_Destroyed = true;
				comp.m_GameObject.m_Components.Remove(comp);
				components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		// ---------- Instantiate ----------

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).m_GameObject;
			if (src == null)
			{
				Object asset = original.CloneAsset();
				asset.m_Name = original.m_Name + "(Clone)";
				return asset;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> created = new List<Component>();
			GameObject root = CloneTree(src.m_Transform, null, map, created);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component) { CopyFields((Component)p.Key, (Component)p.Value, map); ((Component)p.Value).OnCloned((Component)p.Key); }
			root.m_Name = src.m_Name + "(Clone)";
			Transform rt = root.m_Transform;
			rt.m_LocalPosition = position.HasValue ? position.Value : src.m_Transform.position;
			rt.m_LocalRotation = rotation.HasValue ? rotation.Value : src.m_Transform.rotation;
			if (building)
			{
				foreach (Component c in created) { c.m_InBuild = true; built.Add(c); }
			}
			else
			{
				foreach (GameObject g in Subtree(root)) if (g.activeInHierarchy) Activated(g);
			}
			return original is GameObject ? (Object)root : map[original];
		}

		static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<Component> created)
		{
			GameObject sg = src.m_GameObject;
			GameObject g = new GameObject(sg.m_Name, true);
			g.tag = sg.tag;
			g.layer = sg.layer;
			g.isStatic = sg.isStatic;
			g.m_Active = sg.m_Active;
			map[sg] = g;
			foreach (Component c in sg.m_Components)
			{
				Component nc;
				if (c is Transform)
				{
					Transform t = new Transform();
					t.m_LocalPosition = src.m_LocalPosition;
					t.m_LocalRotation = src.m_LocalRotation;
					t.m_LocalScale = src.m_LocalScale;
					nc = t;
				}
				else nc = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(g, nc);
				map[c] = nc;
				if (!(nc is Transform)) created.Add(nc);
			}
			if (parent != null)
			{
				g.m_Transform.m_Parent = parent;
				parent.m_Children.Add(g.m_Transform);
			}
			foreach (Transform child in src.m_Children) CloneTree(child, g.m_Transform, map, created);
			return g;
		}

		static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Transform) return;
			if (src is Behaviour) ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == s_EngineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral || NotSerialized(f)) continue;
					if (!engine && !((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, engine, 0));
				}
			}
		}

#pragma warning disable SYSLIB0050
		static bool NotSerialized(FieldInfo f) { return f.IsNotSerialized; }
#pragma warning restore SYSLIB0050

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// what Unity serializes (and so copies) in a script's field
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return !t.IsGenericType;
			Type elem = t.IsArray ? (t.GetArrayRank() == 1 ? t.GetElementType() : null) : IsList(t) ? t.GetGenericArguments()[0] : null;
			if (elem != null) return !elem.IsArray && !IsList(elem) && Serializable(elem);
			if (t.IsArray || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System"))) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, bool engine, int depth)
		{
			if (v == null) return null;
			Object uo = v as Object;
			if ((object)uo != null) { Object r; return map.TryGetValue(uo, out r) ? r : uo; }
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, engine, depth + 1), i);
				return n;
			}
			if (IsList(t))
			{
				IList a = (IList)v;
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in a) n.Add(CopyValue(e, map, engine, depth + 1));
				return n;
			}
			if (engine || depth > 7 || !Serializable(t)) return v;
			object copy = New(t);
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
			{
				bool engineType = bt.Assembly == s_EngineAssembly;
				foreach (FieldInfo f in bt.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral || NotSerialized(f)) continue;
					if (!engineType && !((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))) continue;
					f.SetValue(copy, CopyValue(f.GetValue(v), map, false, depth + 1));
				}
			}
			return copy;
		}

		static object New(Type t)
		{
			try { return Activator.CreateInstance(t, true); }
			catch (Exception) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
		}

		// Unity's serializer leaves no script field it serializes null: "" for strings, empty arrays and lists, new serializable objects
		internal static void ApplySerializedDefaults(object obj) { ApplySerializedDefaults(obj, 0); }
		static void ApplySerializedDefaults(object obj, int depth)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(object) && t.Assembly != s_EngineAssembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral || NotSerialized(f)) continue;
					Type ft = f.FieldType;
					if (!((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(ft))) continue;
					if (ft.IsValueType || typeof(Object).IsAssignableFrom(ft) || f.GetValue(obj) != null) continue;
					if (ft == typeof(string)) f.SetValue(obj, "");
					else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
					else if (IsList(ft)) f.SetValue(obj, Activator.CreateInstance(ft));
					else if (depth < 7)
					{
						object o = New(ft);
						ApplySerializedDefaults(o, depth + 1);
						f.SetValue(obj, o);
					}
				}
		}

		// ---------- per-frame calls ----------

		internal static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();

		// the live scripts that have the message
		static List<MonoBehaviour> With(string message)
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (Component c in components) { MonoBehaviour mb = c as MonoBehaviour; if (mb != null && HasMessage(mb, message)) l.Add(mb); }
			return l;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Awoken && !mb.m_InBuild && mb.m_Enabled && mb.m_GameObject.activeInHierarchy;
		}

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.m_Started) return;
			mb.m_Started = true;
			Send(mb, "Start");
		}

		internal static void CallStarts()
		{
			unstarted.RemoveAll(mb => mb.m_Destroyed || mb.m_Started);
			foreach (MonoBehaviour mb in unstarted.ToArray()) if (Runs(mb)) EnsureStarted(mb);
		}

		// FixedUpdate, Update, LateUpdate: Start first when it has not come yet
		internal static void CallUpdate(string message)
		{
			foreach (MonoBehaviour mb in With(message))
			{
				if (!Runs(mb)) continue;
				if (!mb.m_Started) { EnsureStarted(mb); if (!Runs(mb)) continue; }
				Send(mb, message);
			}
		}

		internal static void CallOnGUI()
		{
			foreach (MonoBehaviour mb in With("OnGUI"))
			{
				if (!Runs(mb) || !mb.m_Started) continue;
				GUI.ResetState();
				Send(mb, "OnGUI");
			}
		}

		internal static void SendToAllScene(string message, object arg)
		{
			foreach (MonoBehaviour mb in With(message))
				if (!mb.m_Destroyed && !mb.m_InBuild && mb.m_GameObject.activeInHierarchy) Send(mb, message, arg);
		}

		// OnMouseEnter / Over / Exit on the topmost GUIElement under the mouse
		internal static void UpdateMouseOver()
		{
			// Only GUIElements are hit-tested here, whereas Unity also sends these messages to the
			// collider met by the camera's ray under the mouse.
			GameObject top = null;
			float topZ = float.NegativeInfinity;
			Vector3 mouse = Input.mousePosition;
			foreach (Component c in components.ToArray())
			{
				GUIElement e = c as GUIElement;
				if (e == null || !e.m_Enabled || !e.m_GameObject.activeInHierarchy || !e.HitTest(mouse)) continue;
				float z = e.transform.position.z;
				if (z >= topZ) { topZ = z; top = e.m_GameObject; }
			}
			if (top != mouseOver)
			{
				if (mouseOver != null && !mouseOver.m_Destroyed) SendMessageTo(mouseOver, "OnMouseExit", null);
				mouseOver = top;
				if (top != null) SendMessageTo(top, "OnMouseEnter", null);
			}
			if (top != null) SendMessageTo(top, "OnMouseOver", null);
		}

		internal static void Clear()
		{
			foreach (GameObject go in objects) { go.m_Destroyed = true; foreach (Component c in go.m_Components) c.m_Destroyed = true; }
			objects.Clear();
			components.Clear();
			unstarted.Clear();
			built.Clear();
			building = false;
			foreach (Coroutine co in coroutines) co.m_Done = true;
			coroutines.Clear();
			pendingDestroy.Clear();
			mouseOver = null;
		}
	}
}
