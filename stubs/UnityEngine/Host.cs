// A plain stand-in for the Unity engine: the host's part (frames, keys, 2D contacts), time, input and the log.
namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Object> destroyed = new();

        // Runs one frame: Start where due, then Update on every active and enabled behaviour.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = GameObject.scene.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var behaviour in behaviours)
                if (!behaviour.started && behaviour.running)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (var behaviour in behaviours)
                if (behaviour.started && behaviour.running) behaviour.Send("Update");
            // Only destroyed GameObjects leave the scene here. A destroyed component stays
            // attached and keeps getting messages, whereas Unity removes it.
            foreach (var gameObject in destroyed.OfType<GameObject>()) gameObject.Remove();
            destroyed.Clear();
        }

        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        public static void Trigger(GameObject trigger, GameObject other)
        {
            Send(trigger, "OnTriggerEnter2D", new Collider2D { gameObject = other });
            Send(other, "OnTriggerEnter2D", new Collider2D { gameObject = trigger });
        }

        static void Send(GameObject target, string message, object contact)
        {
            if (!target.activeInHierarchy) return;
            foreach (var behaviour in target.components.OfType<Behaviour>().ToList()) behaviour.Send(message, contact);
        }

        public static void Clear()
        {
            GameObject.scene.Clear();
            destroyed.Clear();
            Input.held = new HashSet<KeyCode>();
            Time.time = 0;
            SceneManagement.SceneManager.loadedScene = null;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode { Return, Space, LeftControl, RightControl, F2 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), before = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        /// <summary>
        /// Names must match a KeyCode member, case ignored. So "return" or "f2" work, but Unity key
        /// names such as "left ctrl" throw here.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
