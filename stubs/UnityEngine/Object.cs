// Stand-in for the Unity engine (not the engine itself): its objects, components and the frame
// loop that the host drives with Engine.RunFrame, plain but enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object equals null and tests false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            // Takes effect at once here, whereas Unity delays the actual destruction until after
            // the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Engine.objects.Remove(go);
                foreach (Component c in go.components.ToArray()) Destroy(c);
                foreach (Transform child in go.transform) Destroy(child.gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                Engine.Call(component, "OnDestroy", null);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when a tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // Like Unity's serializer, null public fields of [Serializable] plain classes get an instance.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (type.IsDefined(typeof(SerializableAttribute), false) && type.IsClass && !type.IsArray && type != typeof(string)
                    && !typeof(Object).IsAssignableFrom(type) && field.GetValue(component) == null)
                    field.SetValue(component, Activator.CreateInstance(type));
            }
            // Nothing is called on the new script until the next RunFrame, unlike Unity, where
            // AddComponent runs Awake and OnEnable at once.
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Animation animation => GetComponent<Animation>();

        public void SetActiveRecursively(bool state)
        {
            // Only sets flags here; Unity also sends OnEnable or OnDisable to the scripts it turns
            // on or off.
            active = state;
            foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Engine.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Animation animation => gameObject.animation;
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();
    }

    // The host's side of the engine: the scene's objects and the loop that runs their scripts.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Empties the scene and the engine's state, as a fresh start of the game does (PlayerPrefs stay).
        public static void Reset()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.Reset();
            Physics.touching.Clear();
            Application.loadedLevel = 0;
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Each(b =>
            {
                if (b.started) return;
                b.started = true;
                // Awake is never sent in this stub; Unity calls Awake when the object is created,
                // before OnEnable.
                Call(b, "OnEnable", null);
                Call(b, "Start", null);
            });
            Each(b => Call(b, "Update", null));
            Each(b =>
            {
                // Each routine advances one step per frame whatever it yielded, unlike Unity,
                // where a yielded WaitForSeconds holds off the next step.
                foreach (IEnumerator routine in b.coroutines.ToArray())
                    if (!routine.MoveNext()) b.coroutines.Remove(routine);
            });
            Physics.SendTriggers();
            GUI.drawn.Clear();
            Gizmos.drawn.Clear();
            Each(b => Call(b, "OnGUI", null));
            Each(b => Call(b, "OnDrawGizmos", null));
            Input.EndFrame();
        }

        static void Each(Action<MonoBehaviour> run)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                    if (o.active && b.enabled && b) run(b);
        }

        // Calls a script's method by name, public or not, as Unity's messages do; false when it has none.
        internal static bool Call(Component target, string name, object value)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            if (method == null) return false;
            try
            {
                object result = method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
                // A Start that returns IEnumerator runs as a coroutine, up to its first yield now.
                if (result is IEnumerator routine && routine.MoveNext())
                    ((MonoBehaviour)target).coroutines.Add(routine);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}
