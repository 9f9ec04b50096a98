// Stand-in for the Unity engine: only the members the scripts call; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    internal bool destroyed;
    public string name;

    // A destroyed object equals null, as in Unity.
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Unity defers destruction to the end of the frame. This stub destroys at once, calls
    /// OnDestroy synchronously and drops the coroutines of destroyed owners.
    /// </summary>
    public static void Destroy(GameObject obj) {
        foreach (var c in obj.components) {
            c.destroyed = true;
            Engine.Call(c, "OnDestroy");
        }
        obj.destroyed = true;
        Engine.objects.Remove(obj);
        Engine.routines.RemoveAll(r => r.owner == null);
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    // A field that pointed at a component of the original points at the clone's one.
    public static GameObject Instantiate(GameObject original) {
        // Unity also clones the original's children; here only its own components are copied.
        var clone = new GameObject(original.name + "(Clone)");
        original.components.ForEach(c => clone.Add((Component)c.MemberwiseClone()));
        foreach (var c in clone.components) {
            foreach (var f in c.GetType().GetFields()) {
                int i = original.components.IndexOf(f.GetValue(c) as Component);
                if (i >= 0) f.SetValue(c, clone.components[i]);
            }
        }
        return clone;
    }
}

public class GameObject : Object {
    internal List<Component> components = new();
    internal GameObject parent;

    public GameObject(string name) {
        this.name = name;
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    /// <summary>
    /// Unity calls Awake inside AddComponent; this stub calls none, and only queues Start.
    /// </summary>
    public T AddComponent<T>() where T : Component => (T)Add(Activator.CreateInstance<T>());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal Component Add(Component c) {
        c.gameObject = this;
        components.Add(c);
        Engine.starting.Add(c);
        return c;
    }

    // NGUI delivers OnClick this way.
    public void SendMessage(string methodName) => components.ForEach(c => Engine.Call(c, methodName));
}

public class Component : Object {
    public GameObject gameObject;
}

public class MonoBehaviour : Component {
    public void StartCoroutine(IEnumerator routine) => Run(routine, null);
    public void StartCoroutine(string methodName) => Run((IEnumerator)Engine.Call(this, methodName), methodName);
    public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

    void Run(IEnumerator body, string name) {
        var routine = new Engine.Routine { owner = this, name = name, body = body };
        Engine.routines.Add(routine);
        Engine.Step(routine);
    }
}

public class WaitForSeconds {
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WWW {
    static readonly System.Net.Http.HttpClient http = new();
    readonly string url;
    public byte[] bytes;
    public string text, error;

    /// <summary>
    /// Unity's WWW downloads asynchronously. Here the download finishes inside the constructor, so
    /// yielding it waits one frame.
    /// </summary>
    public WWW(string url) {
        this.url = url;
        try {
            bytes = url.StartsWith("file:") ? System.IO.File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).Result;
            text = System.Text.Encoding.UTF8.GetString(bytes);
        } catch (Exception e) {
            error = e.GetBaseException().Message;
        }
        Debug.Log("WWW " + url + " " + error);
    }

    public Texture2D texture => new Texture2D { name = url, bytes = bytes };
}

public class Texture : Object { public byte[] bytes; }
public class Texture2D : Texture { }

public class Shader : Object {
    /// <summary>
    /// Unity returns null for an unknown shader; this stub always returns a new one.
    /// </summary>
    public static Shader Find(string name) => new Shader();
}

public static class Application {
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    public static void LoadLevel(string name) => Debug.Log("LoadLevel " + name);

    /// <summary>
    /// Unity sends OnApplicationQuit first; this stub only destroys every object.
    /// </summary>
    public static void Quit() => Engine.objects.ToList().ForEach(Object.Destroy);
}

public static class PlayerPrefs {
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    /// <summary>
    /// Values stay in memory only, unlike Unity, which keeps them on disk.
    /// </summary>
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public class AndroidJavaObject {
}

// No Android device here: the host registers what a static member answers under "class.member".
public class AndroidJavaClass : AndroidJavaObject {
    public static readonly Dictionary<string, object> answers = new();
    readonly string className;
    public AndroidJavaClass(string className) => this.className = className;
    public T GetStatic<T>(string field) => CallStatic<T>(field);

    public T CallStatic<T>(string member, params object[] args) {
        Debug.Log("Java " + className + "." + member);
        return (T)answers[className + "." + member];
    }
}

// Not Unity's: the host calls Update a frame; it starts new components, then steps due routines.
public static class Engine {
    internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float wake; }

    internal static List<GameObject> objects = new();
    internal static List<Component> starting = new();
    internal static List<Routine> routines = new();
    static float time;

    public static void Update(float seconds) {
        var due = routines.ToArray();
        var added = starting.ToArray();
        starting.Clear();
        time += seconds;
        foreach (var c in added) {
            if (c != null) Call(c, "Start");
        }
        foreach (var r in due) {
            if (time >= r.wake && routines.Contains(r)) Step(r);
        }
    }

    internal static void Step(Routine r) {
        if (!r.body.MoveNext()) routines.Remove(r);
        else r.wake = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
    }

    internal static object Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
}
