// Stand-in for the Unity engine (UnityEngine), which can't be had here: a scene of objects and components,
// the frame loop, coroutines, sphere trigger contacts, animator triggers, logging and render-texture copies.
// As in Unity, Destroy takes an object away at the end of the frame; DestroyImmediate takes it at once.
// No physics, animation clips or shaders run: they are the engine's, not this project's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public class ExecuteInEditMode : Attribute { }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, inScene;

        // Makes an object in the scene, as a scene's builder does.
        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            this.inScene = inScene;
            if (inScene) Engine.objects.Add(this);
        }

        // Makes a template kept out of the scene, as a prefab asset is.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public bool activeSelf => active;
        internal bool live => inScene && active;

        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            // No Awake is sent in this stub; Unity calls Awake when AddComponent adds a behaviour
            // to an active object.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.live && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        // A copy in the scene: fields that pointed at the original object or its parts point at the copy's own.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // This stub copies every instance field, private and non-serialized ones too, and
            // shares lists and arrays; Unity copies only serialized fields, cloning their lists
            // and arrays.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            var parts = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var part in original.components.Where(c => c != original.transform))
                parts[part] = copy.AddComponent(part.GetType());
            foreach (var part in original.components)
                for (var type = part.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(part);
                        field.SetValue(parts[part], value != null && parts.TryGetValue(value, out var own) ? own : value);
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component => Engine.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        public static void Destroy(GameObject obj)
        {
            if (obj != null && obj.inScene) Engine.destroyed.Add(obj);
        }

        public static void DestroyImmediate(GameObject obj)
        {
            if (obj != null && obj.inScene) Engine.Remove(obj);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Component
    {
        /// <summary>
        /// A set trigger stays until ResetTrigger in this stub; in Unity a transition that uses it
        /// also clears it.
        /// </summary>
        public HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only a flag is set in this stub; Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public class Material { }

    public class RenderTexture
    {
        public int width, height;
        public int[] pixels;
        public RenderTexture(int width, int height) { this.width = width; this.height = height; pixels = new int[width * height]; }
    }

    public static class Graphics
    {
        /// <summary>
        /// The material is ignored here and the pixels are copied as they are; Unity renders the
        /// source through the material's shader.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture destination, Material material) => source.pixels.CopyTo(destination.pixels, 0);
    }

    // The engine's own part: the scene, the frame, coroutines and contacts.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static RenderTexture cameraImage = new RenderTexture(160, 90), screen = new RenderTexture(160, 90);
        public static bool quit;
        internal static List<Routine> routines = new List<Routine>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static float time;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            RemoveDestroyed();
            var scene = objects.ToArray();
            var waiting = routines.ToArray();
            var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (b.gameObject.live && started.Add(b)) Send(b, "Start");
            foreach (var b in behaviours)
                if (started.Contains(b)) Send(b, "Update");
            foreach (var r in waiting)
                if (routines.Contains(r) && r.owner.gameObject.live && time >= r.resumeAt) Resume(r);
            Contacts(scene.Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null).ToArray());
            foreach (var b in behaviours) Send(b, "OnRenderImage", cameraImage, screen);
            RemoveDestroyed();
        }

        static void RemoveDestroyed()
        {
            foreach (var o in destroyed.ToArray()) if (o.inScene) Remove(o);
            destroyed.Clear();
        }

        // A started behaviour hears OnDestroy as its object leaves the scene.
        internal static void Remove(GameObject obj)
        {
            foreach (var b in obj.components.OfType<MonoBehaviour>()) if (started.Remove(b)) Send(b, "OnDestroy");
            obj.inScene = false;
            objects.Remove(obj);
            routines.RemoveAll(r => r.owner.gameObject == obj);
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            r.resumeAt = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
            routines.Add(r);
        }

        static void Contacts(SphereCollider[] colliders)
        {
            touching.RemoveWhere(p => !p.Item1.live || !p.Item2.live);
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    SphereCollider ca = colliders[i], cb = colliders[j];
                    GameObject a = ca.gameObject, b = cb.gameObject;
                    if (!a.live || !b.live) continue;
                    // Any two live sphere colliders overlap here by distance alone; Unity reports
                    // trigger contacts only when one collider is a trigger and a Rigidbody is
                    // involved.
                    var overlap = Vector3.Distance(a.transform.position, b.transform.position) < ca.radius + cb.radius;
                    var message = overlap && touching.Add((a, b)) ? "OnTriggerEnter" : !overlap && touching.Remove((a, b)) ? "OnTriggerExit" : null;
                    if (message == null) continue;
                    foreach (var m in a.components.OfType<MonoBehaviour>().ToArray()) Send(m, message, cb);
                    foreach (var m in b.components.OfType<MonoBehaviour>().ToArray()) Send(m, message, ca);
                }
        }

        // Messages are found by name, private ones too; inactive or destroyed objects get none.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!b.gameObject.live) return;
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Empties the scene: its objects, their coroutines and contacts.
        public static void Clear()
        {
            foreach (var o in objects.ToArray()) Remove(o);
            destroyed.Clear();
            routines.Clear();
            started.Clear();
            touching.Clear();
        }
    }
}
