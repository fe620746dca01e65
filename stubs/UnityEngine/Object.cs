// A plain stand-in for the Unity engine: its objects, components and the scene that holds them.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.destroyed.Add(obj);

        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = original.Copy(copies);
            clone.name += "(Clone)";
            foreach (var component in copies.Values.OfType<Component>())
            {
                if (component is Behaviour behaviour) behaviour.awoken = behaviour.started = false;
                // Only fields holding an Object from the copied hierarchy are pointed at the
                // clone's own objects. Lists and arrays stay shared with the original, since
                // components are copied field by field, whereas Unity gives a clone its own copies
                // of serialized lists and arrays.
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var copy))
                            field.SetValue(component, copy);
            }
            clone.SetActive(original.activeSelf);
            return clone;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable, and neither does setting enabled to false. Unity sends
        /// OnDisable to each behaviour that stops running.
        /// </summary>
        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            if (!before && activeInHierarchy) Wake();
        }

        void Wake()
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToList()) behaviour.Wake();
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Serialize(component);
            components.Add(component);
            if (activeInHierarchy && component is Behaviour behaviour) behaviour.Wake();
            return component;
        }

        // As the serializer does: null public fields of a serializable kind get their empty value.
        static void Serialize(object target)
        {
            foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = field.FieldType;
                if (field.GetValue(target) != null) continue;
                if (type == typeof(string)) field.SetValue(target, "");
                else if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if ((type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    || (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null))
                {
                    var empty = Activator.CreateInstance(type);
                    Serialize(empty);
                    field.SetValue(target, empty);
                }
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return default;
        }

        /// <summary>
        /// A name containing "/" is compared as a whole here, not followed as a path down the
        /// hierarchy as in Unity.
        /// </summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, active = false };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1))
                copy.components.Add((Component)(copies[component] = component.Clone()));
            foreach (var child in transform.children)
            {
                var childCopy = child.gameObject.Copy(copies);
                childCopy.transform.SetParent(copy.transform);
                childCopy.active = child.gameObject.activeSelf;
            }
            return copy;
        }

        internal void Remove()
        {
            scene.Remove(this);
            transform.SetParent(null);
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Inactive children are searched too, while Unity's default skips components on inactive
        /// objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (GetComponent<T>() is T found) return found;
            foreach (var child in transform.children)
                if (child.GetComponentInChildren<T>() is T inChild) return inChild;
            return default;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new();

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool before = running;
                isEnabled = value;
                if (!before && running) Send("OnEnable");
            }
        }

        internal bool running => isEnabled && gameObject.activeInHierarchy;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (isEnabled) Send("OnEnable");
        }

        // Messages are found by name, public or private, as the engine finds them.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
