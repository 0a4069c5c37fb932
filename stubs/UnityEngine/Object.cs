// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour:
// names, tags, active state, components, cloning, delayed destruction and the rule that a destroyed
// object compares equal to null. Written from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        private static bool IsNull(Object o) => o is null || o.destroyed;

        /// <summary>
        /// Casts to GameObject, so passing a component throws InvalidCastException here, unlike
        /// Unity, which clones the component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = ((GameObject)original).Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Objects other than GameObjects and components are ignored here, unlike Unity, which
            // also destroys other objects such as materials or textures made at run time.
            if (obj is GameObject || obj is Component)
                Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.ActiveObjects)
            {
                if (type.IsInstanceOfType(go))
                    found.Add(go);
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        private bool _active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.Attach(this);
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in componentTypes.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !destroyed && !transform.root.gameObject.isAsset;

        public void SetActive(bool value)
        {
            _active = value;
            if (value)
                Engine.AwakeAll(this);
        }

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Searches inactive children too, unlike Unity, whose GetComponentInChildren without
        /// includeInactive returns only components on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.Attach(this);
            components.Add(component);
            Engine.AwakeAll(this);
            return component;
        }

        /// <summary>
        /// Matches the whole name only, unlike Unity, where a name containing '/' is read as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.ActiveObjects.FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.ActiveObjects.Where(g => g.tag == tag).ToArray();

        /// <summary>
        /// Copies this hierarchy: each component's public fields (all fields of engine components),
        /// with references into the copied hierarchy pointed at their copies, as Unity's Instantiate.
        /// </summary>
        internal GameObject Clone(Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneInto(parent, map, name + "(Clone)");
            foreach (Object copy in map.Values.OfType<Component>())
                foreach (FieldInfo field in CopiedFields(copy.GetType()))
                    if (field.GetValue(copy) is Object target && map.TryGetValue(target, out Object mapped))
                        field.SetValue(copy, mapped);
            foreach (GameObject go in map.Values.OfType<GameObject>())
                Engine.AwakeAll(go);
            return root;
        }

        private GameObject CloneInto(Transform parent, Dictionary<Object, Object> map, string cloneName)
        {
            var copy = new GameObject(cloneName, transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy._active = _active;
            copy.tag = tag;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.Attach(copy);
                foreach (FieldInfo field in CopiedFields(c.GetType()))
                {
                    object value = field.GetValue(c);
                    field.SetValue(cc, value is Material m ? new Material { color = m.color } : value);
                }
                if (c is Behaviour b)
                    ((Behaviour)cc).enabled = b.enabled;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.CloneInto(copy.transform, map, child.gameObject.name);
            return copy;
        }

        private static IEnumerable<FieldInfo> CopiedFields(Type type)
        {
            // Script fields are copied only when public here, unlike Unity, which also copies
            // private fields marked SerializeField and skips public fields marked NonSerialized.
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Component).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engineType || f.IsPublic)
                        yield return f;
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;

        internal void Attach(GameObject go) => gameObject = go;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.MoveNext();
            return coroutine;
        }
    }

    /// <summary>
    /// A running coroutine; it waits on null (one frame) or WaitForSeconds (scaled time), and stops
    /// when its object is destroyed or deactivated.
    /// </summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator _routine;
        private float _resumeAt;
        private int _resumeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _routine = routine;
        }

        internal bool IsDue => Time.frameCount >= _resumeFrame && Time.time >= _resumeAt;

        internal void MoveNext()
        {
            try
            {
                done = !_routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
            }
            if (done)
                return;
            _resumeFrame = Time.frameCount + 1;
            // Any other yielded value, a Coroutine included, resumes on the next frame here,
            // unlike Unity, which waits for a yielded Coroutine to finish.
            _resumeAt = _routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
