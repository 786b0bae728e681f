// Stand-in for the Unity engine's core (namespace UnityEngine): objects and their hierarchy, the
// messages Unity sends to scripts, coroutines and Invoke, time, input, PlayerPrefs and the calls
// that reach the outside. Unity is not rebuilt: this holds only what the game's scripts call, and
// Engine, the side of it that the player program (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool isDestroyed => destroyed;

        // Unity's null: a destroyed object compares equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.isDestroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original, original.transform.position, original.transform.rotation);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        /// <summary>
        /// Empty here, whereas Unity keeps the marked object alive through the next scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();
        public static Object FindObjectOfType(Type type) => Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        internal override bool isDestroyed => destroyed;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Changed(this, value);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.loading) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// Matches the whole name only, while Unity's reads a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Gives the first match, or null for a tag nothing carries; Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool isDestroyed => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component CloneTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's property.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.body == routine);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        Quaternion local = Quaternion.identity;
        // An assigned rotation is normalised, as Unity's is.
        public Quaternion localRotation { get => local; set => local = value.normalized; }
        public Vector3 localScale = Vector3.one;

        // Setting the parent keeps the world position and rotation, as Unity's does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Searches direct children by exact name; Unity's also accepts a '/'-separated path to
        /// reach deeper children.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 v = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        // Engine scenes are not written, so a load keeps the scene the host built: progress rises
        // over frames to 0.9 and, once activation is allowed, the operation is done.
        readonly int start = Engine.frameCount;
        public bool allowSceneActivation = true;
        public float progress => Math.Min(0.9f, (Engine.frameCount - start) * 0.1f);
        public bool isDone => allowSceneActivation && progress >= 0.9f;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static KeyCode released;
        public static Vector3 acceleration { get; internal set; }
        /// <summary>
        /// Only one released key is held, so no two keys read as released at once, unlike Unity.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => released == key;
    }

    public static class Random
    {
        /// <summary>
        /// A fixed seed gives the same sequence on every run; Unity seeds its generator from an
        /// arbitrary value at each launch.
        /// </summary>
        static readonly System.Random random = new System.Random(0);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static string identifier = "com.DefaultCompany.Game"; // a setting of the stand-in
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        /// <summary>
        /// Only prints a line; Unity's Quit ends the running player.
        /// </summary>
        public static void Quit() => Console.WriteLine("Application.Quit");
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file = "PlayerPrefs.prefs";

        // The file the values are written through to: a setting of the stand-in.
        public static string path { get => file; set { file = value; values = null; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')))
                        values[f[0]] = f[1] == "i" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
                return values;
            }
        }

        static void Set(string key, object value)
        {
            // Each set rewrites the whole file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            Values[key] = value;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : "f") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
    }

    public class AndroidJavaObject
    {
        // A device stand-in: the activity, package manager and intents the game's scripts reach.
        public static int versionCode = 1; // a setting of the stand-in
        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public T Get<T>(string fieldName) => (T)fields[fieldName];
        public T Call<T>(string methodName, params object[] args) => (T)Call(methodName, args);

        public T GetStatic<T>(string fieldName)
        {
            switch (fieldName)
            {
                case "currentActivity": return (T)(object)new AndroidJavaObject("android.app.Activity");
                case "ACTION_SEND": return (T)(object)"android.intent.action.SEND";
                case "EXTRA_TEXT": return (T)(object)"android.intent.extra.TEXT";
            }
            throw new NotSupportedException(className + "." + fieldName);
        }

        public object Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "getPackageManager": return new AndroidJavaObject("android.content.pm.PackageManager");
                case "getPackageName": return Application.identifier;
                case "getPackageInfo":
                    var info = new AndroidJavaObject("android.content.pm.PackageInfo");
                    info.fields["versionCode"] = versionCode;
                    return info;
                case "setAction": fields["action"] = args[0]; return this;
                case "setType": fields["type"] = args[0]; return this;
                case "putExtra": fields[(string)args[0]] = args[1]; return this;
                case "startActivity":
                    var intent = (AndroidJavaObject)args[0];
                    Console.WriteLine("startActivity " + string.Join(", ", intent.fields.Select(kv => kv.Key + "=" + kv.Value)));
                    return null;
            }
            throw new NotSupportedException(className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
