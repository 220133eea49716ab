// Stand-in for the Unity engine: the host's side, which the example calls. It holds the scene's
// objects and runs a frame: Start, Update, due InvokeRepeating calls, contacts, then the end of frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static int active, pending = -1;
        static readonly List<Repeating> repeats = new List<Repeating>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Registers the scenes' builders in build order and loads one from a fresh state, as Play does.
        public static void Play(int buildIndex, params Action[] builders)
        {
            SceneManager.builders = builders;
            Time.timeScale = 1;
            Time.time = 0;
            Input.Clear();
            pending = buildIndex;
            EndFrame();
        }

        // An object outside the scene, such as a prefab asset.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            Objects.Remove(prefab);
            return prefab;
        }

        public static void Frame(params KeyCode[] pressed)
        {
            Input.pressed = pressed;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            var scene = Objects.ToList();
            foreach (var behaviour in Behaviours(scene).Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours(scene).Where(b => b.started))
                Send(behaviour, "Update");
            foreach (var repeating in repeats.ToList())
                for (; repeating.due <= Time.time + 1e-4f && repeating.behaviour.gameObject.activeSelf; repeating.due += repeating.rate)
                    Send(repeating.behaviour, repeating.method);
            Contacts(scene);
            EndFrame();
        }

        class Repeating
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due, rate;
        }

        internal static void Repeat(MonoBehaviour behaviour, string method, float time, float rate) =>
            repeats.Add(new Repeating { behaviour = behaviour, method = method, due = Time.time + time, rate = rate });

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> scene) =>
            from o in scene where o.activeSelf
            from b in o.components.OfType<MonoBehaviour>().ToList() where b.enabled select b;

        // Every collider is a unit sphere: centres less than 1 apart touch. Only a new touch sends a message.
        static void Contacts(List<GameObject> scene)
        {
            var colliders = scene.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.gameObject.activeSelf || !b.gameObject.activeSelf || a.gameObject == b.gameObject
                        || Vector3.Distance(a.transform.position, b.transform.position) >= 1)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    SendAll(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision(b.gameObject));
                    SendAll(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision(a.gameObject));
                }
            touching = now;
        }

        // Destroyed objects leave the scene, and a scene asked for during the frame is loaded.
        static void EndFrame()
        {
            Objects.RemoveAll(o => o.destroyed);
            repeats.RemoveAll(r => !Objects.Contains(r.behaviour.gameObject));
            if (pending < 0)
                return;
            Objects.Clear();
            repeats.Clear();
            touching.Clear();
            active = pending;
            pending = -1;
            SceneManager.builders[active]();
        }

        static void SendAll(GameObject target, string method, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, method, argument);
        }

        // Messages go by name, to private methods too.
        static void Send(MonoBehaviour behaviour, string method, params object[] arguments) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }
}
