// The stand-in for Unity: the host's part. Unity's player loop is not rebuilt; Engine.Frame runs
// one plain frame of messages, physics, coroutines, invokes, audio time and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> colliding = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            touching.Clear();
            colliding.Clear();
            Time.time = 0f;
            frame = 0;
            Time.deltaTime = 0f;
            Input.Reset();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Screen.Reset();
            QualitySettings.level = QualitySettings.names.Length - 1;
            SceneManager.Reset();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;

            List<MonoBehaviour> waking = new List<MonoBehaviour>();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken) { b.awoken = true; waking.Add(b); }
            // Awake is sent on the first frame after the behaviour exists, not inside AddComponent
            // as in Unity.
            foreach (MonoBehaviour b in waking) if (!b.destroyed) Send(b, "Awake");
            foreach (Animator a in Components<Animator>()) if (!a.started) { a.started = true; a.stateStart = Time.time; }
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && b.enabled) { b.started = true; Send(b, "Start"); }

            // Unity may run FixedUpdate zero or several times per frame; here it runs exactly once
            // per Frame call.
            Broadcast("FixedUpdate");
            StepPhysics(deltaTime);
            Broadcast("Update");
            StepRoutines();
            Broadcast("LateUpdate");
            foreach (AudioSource s in Components<AudioSource>()) if (s.isPlaying) s.time += deltaTime;
            SceneManager.Step();
            Input.EndFrame();
        }

        internal static IEnumerable<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();

        internal static List<T> Components<T>(bool all = false) where T : class
        {
            List<T> list = new List<T>();
            foreach (GameObject o in objects.ToArray())
            {
                if (!all && !o.activeInHierarchy) continue;
                foreach (Component c in o.components.ToArray()) if (c is T t) list.Add(t);
            }
            return list;
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[(type, name)] = found;
            return found;
        }

        internal static void Send(object target, string message, object argument = null)
        {
            MethodInfo m = Method(target.GetType(), message);
            if (m == null) return;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { argument } : null);
                if (result is IEnumerator routine && target is MonoBehaviour b) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        static void SendToObject(GameObject o, string message, object argument)
        {
            if (o == null || !o.activeInHierarchy) return;
            foreach (Component c in o.components.ToArray())
                if (c is MonoBehaviour b && b.enabled && b.started && !b.destroyed) Send(b, message, argument);
        }

        static void StepPhysics(float dt)
        {
            // Bodies only move by their velocity; unlike Unity, there is no gravity, drag or
            // collision response.
            foreach (Rigidbody r in Components<Rigidbody>())
                if (!r.isKinematic) r.transform.position += r.velocity * dt;
            List<Collider> colliders = Components<Collider>().FindAll(c => c.enabled);
            HashSet<(Collider, Collider)> nowTouching = new HashSet<(Collider, Collider)>();
            HashSet<(Collider, Collider)> nowColliding = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Here trigger contacts need no Rigidbody, while Unity requires one on at
                    // least one side; solid contacts do need one here too.
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    if (a.isTrigger || b.isTrigger) nowTouching.Add((a, b));
                    else if (a.attachedRigidbody != null || b.attachedRigidbody != null) nowColliding.Add((a, b));
                }
            foreach ((Collider a, Collider b) in touching)
                if (!nowTouching.Contains((a, b)) && !nowTouching.Contains((b, a)))
                {
                    SendToObject(a.gameObject, "OnTriggerExit", b);
                    SendToObject(b.gameObject, "OnTriggerExit", a);
                }
            foreach ((Collider a, Collider b) in nowTouching)
            {
                string message = touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
                SendToObject(a.gameObject, message, b);
                SendToObject(b.gameObject, message, a);
            }
            // Only OnCollisionEnter is sent; Unity also sends OnCollisionStay and OnCollisionExit.
            foreach ((Collider a, Collider b) in nowColliding)
                if (!colliding.Contains((a, b)) && !colliding.Contains((b, a)))
                {
                    SendToObject(a.gameObject, "OnCollisionEnter", new Collision(b));
                    SendToObject(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            touching.Clear(); touching.UnionWith(nowTouching);
            colliding.Clear(); colliding.UnionWith(nowColliding);
        }

        static void StepRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done) continue;
                if (r.owner.destroyed || (r.owner.gameObject != null && !r.owner.gameObject.activeInHierarchy)) { r.done = true; continue; }
                if (r.wakeAt > Time.time + 1e-5f || r.startFrame == frame) continue;
                r.Step();
            }
            routines.RemoveAll(r => r.done);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.cancelled || i.due > Time.time + 1e-5f) continue;
                if (i.rate > 0) i.due += i.rate; else i.cancelled = true;
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
            invokes.RemoveAll(i => i.cancelled);
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public float wakeAt;
        public int startFrame;
        public bool done;

        public void Step()
        {
            try
            {
                if (!body.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                done = true;
                return;
            }
            // Only WaitForSeconds delays a routine. Any other yielded value resumes it next frame,
            // including a Coroutine from a nested StartCoroutine, where Unity would wait for the
            // nested routine or the given instruction.
            wakeAt = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public float due;
        public float rate;
        public bool cancelled;
    }
}
