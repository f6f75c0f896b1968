// Stand-in for the Unity player loop: scene registry, life cycle (Awake, OnEnable, Start, Update,
// FixedUpdate, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke, Destroy, Instantiate, scene
// wiring of serialized fields, 2D overlap physics, at a fixed virtual frame of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        /// <summary>How many placeholders an array or list field of engine objects gets.</summary>
        public static int ArrayLength = 24;
        public static readonly List<string> Errors = new List<string>();
        public static string CurrentScene = "";
        /// <summary>Called every frame after the coroutines, with the scaled and unscaled frame time.</summary>
        public static event Action<float, float> Tickers;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Action> sceneWiring = new Dictionary<string, Action>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<long> contacts = new HashSet<long>();
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
        static List<Component> pendingWire;
        static string pendingScene;
        static int order;
        internal static double time, unscaledTime;

        class InvokeEntry { public MonoBehaviour owner; public string method; public double at; public float rate; }

        /// <summary>Clears every object, scene, routine and clock (a new run of the player).</summary>
        public static void Reset()
        {
            foreach (var c in components) c.destroyed = true;
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); components.Clear(); scenes.Clear(); sceneWiring.Clear(); routines.Clear(); invokes.Clear();
            destroys.Clear(); contacts.Clear(); triggers.Clear(); Errors.Clear(); Tickers = null;
            pendingWire = null; pendingScene = null; CurrentScene = "";
            time = unscaledTime = 0; Time.frameCount = 0; Time.timeScale = 1f;
        }

        public static void RegisterScene(string name, Action builder, Action wired = null) { scenes[name] = builder; sceneWiring[name] = wired; }

        static AsyncOperation loading;
        public static AsyncOperation LoadScene(string name) { pendingScene = name; return loading = new AsyncOperation(); }

        /// <summary>
        /// Builds a scene now: objects made in build wake only once all are made and wired; wired
        /// runs between the wiring and the waking, to finish what the wiring made.
        /// </summary>
        public static void Build(Action builder, Action wired = null)
        {
            var outer = pendingWire;
            pendingWire = new List<Component>();
            int first = order;
            try { builder(); }
            finally
            {
                for (int i = 0; i < pendingWire.Count; i++) Wire(pendingWire[i]);
                if (wired != null) wired();
                for (int i = 0; i < pendingWire.Count; i++) Wire(pendingWire[i]);
                pendingWire = outer;
            }
            if (outer == null)
            {
                Wake(components.Where(c => c.order > first).ToList());
                RunDestroys();
            }
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToList())
                if (d.Value <= time + 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
        }

        /// <summary>Makes a prefab: a template outside the scene that never wakes or updates.</summary>
        public static GameObject Prefab(string name, Action<GameObject> builder)
        {
            var go = new GameObject(name, false);
            var outer = pendingWire;
            pendingWire = new List<Component>();
            try { builder(go); }
            finally
            {
                for (int i = 0; i < pendingWire.Count; i++) Wire(pendingWire[i]);
                pendingWire = outer;
            }
            return go;
        }

        /// <summary>A new object under the prefab root, not in the scene.</summary>
        public static GameObject PrefabChild(GameObject parent, string name)
        {
            var go = new GameObject(name, false);
            SetParent(go.transform, parent.transform);
            return go;
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        public static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
            foreach (RequireComponentAttribute r in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
                if (go.GetComponent(r.type) == null) AddComponent(go, r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            c.order = ++order;
            go.components.Add(c);
            if (!go.prefab) components.Add(c);
            if (pendingWire != null) { pendingWire.Add(c); return c; }
            Wire(c);
            if (!go.prefab && go.activeInHierarchy) Wake(new List<Component> { c });
            return c;
        }

        static void Wake(List<Component> list)
        {
            foreach (var c in list.OfType<MonoBehaviour>())
            {
                if (c.destroyed || !c.go.activeInHierarchy) continue;
                if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
                if (!c.destroyed && c.enabled_ && !c.live && c.go.activeInHierarchy) { c.live = true; Call(c, "OnEnable"); }
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf_ == value) return;
            bool was = go.activeInHierarchy;
            go.activeSelf_ = value;
            if (go.prefab || pendingWire != null) return;
            bool now = go.activeInHierarchy;
            var tree = Tree(go).SelectMany(g => g.components).ToList();
            if (!was && now) Wake(tree);
            if (was && !now)
            {
                foreach (var c in tree.OfType<MonoBehaviour>())
                {
                    routines.RemoveAll(r => r.owner == c);
                    if (c.live) { c.live = false; Call(c, "OnDisable"); }
                }
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabled_ == value) return;
            b.enabled_ = value;
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || !b.go.activeInHierarchy) return;
            if (value && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
            if (!value && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var t in go.transform.children.ToList())
                foreach (var g in Tree(t.go)) yield return g;
        }

        internal static void SetParent(Transform t, Transform p)
        {
            if (t.parent_ != null) t.parent_.children.Remove(t);
            t.parent_ = p;
            if (p != null) p.children.Add(t);
        }

        // ---- messages ----

        static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a method by name, as Unity's messages do; an exception is logged, not thrown.</summary>
        public static object Call(object target, string name, object arg = null, bool hasArg = false)
        {
            var m = Method(target.GetType(), name, hasArg ? 1 : 0);
            if (m == null && hasArg) m = Method(target.GetType(), name, 0);
            if (m == null) return null;
            var ps = m.GetParameters();
            try { return m.Invoke(target, ps.Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        public static void LogException(Exception e)
        {
            var frame = string.Join(" < ", (e.StackTrace ?? "").Split(new[] { "\n" }, StringSplitOptions.None).Take(3).Select(l => l.Trim()));
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + frame);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasArg)
        {
            foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
                if (!c.destroyed) Call(c, name, value, hasArg);
        }

        // ---- finding ----

        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            if (type == typeof(GameObject))
                return objects.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy)).Cast<Object>().ToList();
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c) && (includeInactive || c.go.activeInHierarchy)).Cast<Object>().ToList();
        }

        internal static GameObject FindByName(string path)
        {
            var parts = path.TrimStart('/').Split('/');
            foreach (var g in objects.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[0]) continue;
                if (parts.Length == 1) return g;
                var t = g.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }

        // ---- wiring ----

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (f.IsDefined(typeof(HideInInspectorAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute));
        }

        static bool GameType(Type t) { return t.Assembly != typeof(Object).Assembly; }

        static IEnumerable<FieldInfo> Fields(Type type, bool gameOnly)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (gameOnly && !GameType(t)) continue;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
            }
        }

        /// <summary>
        /// Unity leaves an unassigned reference field null; here every public or [SerializeField]
        /// field declared on a game type (not static, readonly, const, NonSerialized or
        /// HideInInspector) is filled when it holds no engine object, and an array or List field of
        /// engine objects that is null or empty gets ArrayLength new entries from Make.
        /// </summary>
        static void Wire(Component c)
        {
            if (c.destroyed) return;
            foreach (var f in Fields(c.GetType(), true).Where(Serialized).ToList())
            {
                var ft = f.FieldType;
                var value = f.GetValue(c);
                if (ft.IsArray && Fillable(ft.GetElementType()))
                {
                    var arr = value as Array;
                    if (arr != null && arr.Length > 0) continue;
                    arr = Array.CreateInstance(ft.GetElementType(), ArrayLength);
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Make(ft.GetElementType(), f.Name + i, c, false), i);
                    f.SetValue(c, arr);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Fillable(ft.GetGenericArguments()[0]))
                {
                    var list = value as IList ?? (IList)Activator.CreateInstance(ft);
                    if (list.Count > 0) continue;
                    for (int i = 0; i < ArrayLength; i++) list.Add(Make(ft.GetGenericArguments()[0], f.Name + i, c, false));
                    f.SetValue(c, list);
                }
                else if (Fillable(ft) && (value == null || (Object)value == null))
                {
                    f.SetValue(c, Make(ft, f.Name, c, true));
                }
            }
        }

        static bool Fillable(Type t) { return typeof(Object).IsAssignableFrom(t) && t != typeof(Object) && t != typeof(Component); }

        /// <summary>
        /// Unity assigns nothing for this. For a single component field of a game type, the value
        /// is the owner's own component of that type; else, in a prefab, one in the prefab's tree,
        /// or null; else the first such component in the scene, active or not; else one still
        /// waiting to be wired. Failing that, and always for engine types and array or list items,
        /// a new child object named after the field (items get their index appended) carries a new
        /// component. A GameObject field gets such a child, an asset type a fresh instance with
        /// that name.
        /// </summary>
        static Object Make(Type t, string name, Component owner, bool lookup)
        {
            bool prefab = owner.go.prefab;
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (GameType(t) && lookup)
                {
                    var own = owner.go.GetComponent(t) ?? (prefab ? (Component)owner.transform.root.GetComponentsInChildren<Component>(true).FirstOrDefault(t.IsInstanceOfType) : null);
                    if (own != null) return own;
                    if (!prefab)
                    {
                        var found = Find(t, true).FirstOrDefault();
                        if (found != null) return found;
                        if (pendingWire != null)
                        {
                            var queued = pendingWire.FirstOrDefault(x => t.IsInstanceOfType(x));
                            if (queued != null) return queued;
                        }
                    }
                    else return null;
                }
                if (t.IsAbstract) return null;
                var child = Child(owner, name);
                return t == typeof(Transform) || t == typeof(RectTransform) ? child.transform : child.AddComponent(t);
            }
            if (t == typeof(GameObject)) return Child(owner, name);
            if (t.IsAbstract) return null;
            var asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        static GameObject Child(Component owner, string name)
        {
            var go = new GameObject(name, !owner.go.prefab);
            SetParent(go.transform, owner.transform);
            return go;
        }

        // ---- instantiate ----

        internal static Object Clone(Object original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var comp = original as Component;
            var src = original as GameObject ?? comp?.go;
            // An object that is neither a GameObject nor a component comes back as a new instance
            // with only its name copied, whereas Unity's Instantiate also copies its serialized
            // fields.
            if (src == null) { var copy = (Object)Activator.CreateInstance(original.GetType(), true); copy.name = original.name; return copy; }
            var map = new Dictionary<Object, Object>();
            var made = new List<Component>();
            var root = CloneTree(src, map, made);
            root.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                var from = (Component)pair.Key; var to = (Component)pair.Value;
                foreach (var f in Fields(from.GetType(), false))
                {
                    if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour)) continue;
                    if (GameType(f.DeclaringType) && !Serialized(f) && !f.IsDefined(typeof(HideInInspectorAttribute))) continue;
                    if (f.IsStatic || f.IsInitOnly) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (parent != null) SetParent(root.transform, parent);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (root.activeInHierarchy && pendingWire == null) Wake(made);
            return comp != null ? map[comp] : root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> made)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.activeSelf_ = src.activeSelf_;
            map[src] = go;
            var t = go.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            ((RectTransform)t).anchoredPosition = ((RectTransform)src.transform).anchoredPosition;
            ((RectTransform)t).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            map[src.transform] = t;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go; n.order = ++order;
                go.components.Add(n); components.Add(n); made.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children)
                SetParent(CloneTree(child.go, map, made).transform, t);
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { Object m; return o != null && map.TryGetValue(o, out m) ? m : v; }
            if (v is Array a)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.go);
                foreach (var c in go.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
                go.transform.destroyed = true;
                if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
                return;
            }
            if (obj is Component comp)
            {
                if (comp is Transform && !comp.go.destroyed) { DestroyNow(comp.go); return; }
                var mb = comp as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                    routines.RemoveAll(r => r.owner == mb);
                }
                comp.destroyed = true;
                comp.go.components.Remove(comp);
                components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        // ---- coroutines and invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, first = routine };
            co.stack.Push(routine);
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.wait = null;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                var cur = top.Current;
                if (cur is IEnumerator inner) { co.stack.Push(inner); continue; }
                if (cur is WaitForSeconds ws) co.until = time + ws.seconds;
                else if (cur is WaitForSecondsRealtime wr) co.until = unscaledTime + wr.waitTime;
                co.wait = cur ?? co;
                co.frame = Time.frameCount;
                return;
            }
            co.done = true;
            routines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (co.frame == Time.frameCount) return false;
            if (w is WaitForSeconds) return time >= co.until - 1e-6;
            if (w is WaitForSecondsRealtime) return unscaledTime >= co.until - 1e-6;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is Coroutine c && c != co) return c.done;
            if (w is AsyncOperation ao) return ao.isDone;
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (var co in routines.ToList())
            {
                if (co.done || !routines.Contains(co)) continue;
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { routines.Remove(co); continue; }
                if (Ready(co, endOfFrame)) Step(co);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, object routine)
        {
            foreach (var co in routines.Where(r => r.owner == owner && (r == routine || r.first == routine
                || routine is string s && r.first.GetType().Name.Contains("<" + s + ">"))).ToList())
            { co.done = true; routines.Remove(co); }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in routines.Where(r => r.owner == owner).ToList()) { co.done = true; routines.Remove(co); }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float t, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = time + t, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (time < i.at - 1e-6 || !i.owner.go.activeInHierarchy) continue;
                // A negative rate makes a one-time call. Any other rate repeats no faster than
                // once per frame, so a rate of zero fires every frame here, while Unity's
                // InvokeRepeating rejects a zero rate.
                if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, FrameTime);
                Call(i.owner, i.method);
            }
        }

        // ---- physics ----

        static void RunPhysics()
        {
            // Any two enabled 2D colliders on different objects whose bounds overlap touch here,
            // with or without a Rigidbody2D, and only the Enter messages are sent. Unity needs a
            // Rigidbody2D on one of the pair and also sends the Stay and Exit messages.
            var cols = components.OfType<Collider2D>().Where(c => !c.destroyed && c.enabled_ && c.go.activeInHierarchy).ToList();
            var now = new HashSet<long>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    if (a.go == b.go || !a.bounds.Intersects(b.bounds)) continue;
                    long key = ((long)Math.Min(a.order, b.order) << 32) | (uint)Math.Max(a.order, b.order);
                    now.Add(key);
                    if (contacts.Contains(key)) continue;
                    Contact(a, b);
                    if (!a.destroyed && !b.destroyed && a.go.activeInHierarchy && b.go.activeInHierarchy) Contact(b, a);
                }
            contacts = now;
        }

        static void Contact(Collider2D self, Collider2D other)
        {
            if (self.isTrigger || other.isTrigger) SendMessage(self.go, "OnTriggerEnter2D", other, true);
            else
            {
                // The contact point is the midpoint of the two bounds' centres, not a point where
                // the shapes meet, as Unity reports.
                var point = (self.bounds.center + other.bounds.center) / 2f;
                SendMessage(self.go, "OnCollisionEnter2D", new Collision2D(other, point), true);
            }
        }

        /// <summary>
        /// 3D boxes that start to overlap in x, y and z, one of them a trigger, get OnTriggerEnter with
        /// the other collider; OnTriggerExit when both are still there and no longer overlap.
        /// </summary>
        static void RunTriggers()
        {
            // As in 2D, no Rigidbody is needed, and there is no OnTriggerStay, which Unity sends
            // on each physics step while a pair overlaps.
            var cols = Colliders3D().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (!cols[i].isTrigger && !cols[j].isTrigger || cols[i].go == cols[j].go) continue;
                    Bounds a = cols[i].bounds, b = cols[j].bounds;
                    if (a.Intersects(b) && Math.Abs(a.center.z - b.center.z) <= (a.size.z + b.size.z) / 2) now.Add((cols[i], cols[j]));
                }
            var was = triggers;
            triggers = now;
            foreach (var p in now.Where(p => !was.Contains(p)))
            {
                SendMessage(p.Item1.go, "OnTriggerEnter", p.Item2, true);
                SendMessage(p.Item2.go, "OnTriggerEnter", p.Item1, true);
            }
            foreach (var p in was.Where(p => !now.Contains(p) && cols.Contains(p.Item1) && cols.Contains(p.Item2)))
            {
                SendMessage(p.Item1.go, "OnTriggerExit", p.Item2, true);
                SendMessage(p.Item2.go, "OnTriggerExit", p.Item1, true);
            }
        }

        /// <summary>A press on a collider sends OnMouseDown to its object, the newest collider first.</summary>
        static void MouseDown()
        {
            var cam = Camera.main;
            if (cam == null) return;
            var p = cam.ScreenToWorldPoint(Input.mousePosition);
            // The pick tests the world point against each collider's bounds and takes the last one
            // in registration order, with no raycast, so depth and shape play no part; Unity's
            // OnMouseDown goes to the collider the camera's ray hits first.
            var hit = components.Where(c => !c.destroyed && c.go.activeInHierarchy
                    && (c is Collider c3 && c3.enabled_ && c3.bounds.Contains(p) || c is Collider2D c2 && c2.enabled_ && c2.bounds.Contains(p)))
                .LastOrDefault();
            if (hit != null) SendMessage(hit.go, "OnMouseDown", null, false);
        }

        internal static IEnumerable<Collider> Colliders3D()
        {
            return components.OfType<Collider>().Where(c => !c.destroyed && c.enabled_ && c.go.activeInHierarchy).ToList();
        }

        // ---- the frame ----

        public static void Frame()
        {
            Time.frameCount++;
            time += FrameTime * Time.timeScale;
            unscaledTime += FrameTime;
            Input.BeginFrame();
            var live = components.OfType<MonoBehaviour>().Where(c => c.live).ToList();
            foreach (var c in live)
                if (!c.started && c.live && !c.destroyed) { c.started = true; Call(c, "Start"); }
            // FixedUpdate and the physics run exactly once per frame here, at the 1/60 s frame
            // step, whereas Unity runs them zero or more times per frame on its own fixed step.
            Each(live, "FixedUpdate");
            if (Input.GetMouseButtonDown(0)) MouseDown();
            RunPhysics();
            RunTriggers();
            Each(live, "Update");
            RunRoutines(false);
            RunInvokes();
            if (Tickers != null)
                foreach (Action<float, float> ticker in Tickers.GetInvocationList())
                {
                    try { ticker(FrameTime * Time.timeScale, FrameTime); }
                    catch (Exception e) { LogException(e); }
                }
            Each(live, "LateUpdate");
            // OnGUI is called once per frame here; Unity can call it several times a frame, once
            // for each GUI event.
            Each(live, "OnGUI");
            RunRoutines(true);
            RunDestroys();
            Input.EndFrame();
            if (pendingScene != null) SwitchScene();
        }

        static void Each(List<MonoBehaviour> list, string name)
        {
            foreach (var c in list)
                if (c.live && c.started && !c.destroyed) Call(c, name);
        }

        static void SwitchScene()
        {
            string name = pendingScene;
            pendingScene = null;
            Action builder;
            if (!scenes.TryGetValue(name, out builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var go in objects.Where(g => g.transform.parent_ == null && !g.keep).ToList()) DestroyNow(go);
            destroys.RemoveAll(d => d.Key == null);
            CurrentScene = name;
            Build(builder, sceneWiring[name]);
            if (loading != null) { loading.isDone = true; loading = null; }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator first;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }
}
