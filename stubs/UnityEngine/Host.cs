// A plain stand-in for the Unity engine: the host's side. It does what the engine would do around
// the scripts (runs the frames, moves bodies, delivers input and contacts, loads scenes), driven by
// the program that stands in for the game's player and physics: no collision detection here, the
// host says when two objects start and stop touching.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly string name;
            readonly IEnumerator body;
            internal double due;

            internal Routine(MonoBehaviour owner, string name, IEnumerator body)
            {
                this.owner = owner;
                this.name = name;
                this.body = body;
            }

            // Runs up to the next yield; false once the coroutine has ended.
            internal bool Advance()
            {
                if (!body.MoveNext()) return false;
                due = Time.now + ((body.Current as WaitForSeconds)?.seconds ?? 0);
                return true;
            }
        }

        class Contact
        {
            internal GameObject a, b;
            internal bool trigger;
            internal string phase = "Enter";
        }

        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double Early = 1e-6;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly List<(GameObject target, double at)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene, activeScene;

        public static bool QuitCalled { get; internal set; }

        // The build function makes the scene's objects, as a scene file would hold them.
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        // Starts a fresh run in that scene: time, input, pause and Quit are reset.
        public static void Load(string sceneName)
        {
            QuitCalled = false;
            Time.timeScale = 1;
            Time.now = 0;
            Input.EndFrame(true);
            Build(sceneName);
        }

        // A prefab: kept out of the scene, it gets no messages and Find does not see it.
        public static void KeepOutOfScene(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (Transform child in prefab.transform.children) KeepOutOfScene(child.gameObject);
        }

        public static void Press(KeyCode key) => Input.Press(key);
        public static void Release(KeyCode key) => Input.Release(key);

        // Pressed for one frame, released for the next.
        public static void Tap(KeyCode key)
        {
            Press(key);
            Step();
            Release(key);
            Step();
        }

        // The two objects start touching; Enter reaches both at the next fixed step, Stay at each one after.
        public static void Touch(GameObject a, GameObject b, bool trigger = false) => contacts.Add(new Contact { a = a, b = b, trigger = trigger });

        // The two objects stop touching; Exit reaches both at the next fixed step.
        public static void Untouch(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts.Where(c => (c.a == a && c.b == b) || (c.a == b && c.b == a))) c.phase = "Exit";
        }

        public static void Wait(float seconds) => Step((int)Math.Round(seconds / Time.fixedDeltaTime));

        // Frames pass; none after Application.Quit.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitCalled; i++) Frame();
        }

        static void Frame()
        {
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Behaviours()) Call(b, "FixedUpdate");
                Physics();
                foreach (Contact c in contacts.ToArray())
                {
                    string message = (c.trigger ? "OnTrigger" : "OnCollision") + c.phase + "2D";
                    Send(c.a, message, c.trigger ? c.b.GetComponent<Collider2D>() : new Collision2D(c.b));
                    Send(c.b, message, c.trigger ? c.a.GetComponent<Collider2D>() : new Collision2D(c.a));
                    if (c.phase == "Exit") contacts.Remove(c);
                    c.phase = "Stay";
                }
            }
            foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.due <= Time.now + Early && !r.Advance()) routines.Remove(r);
            }
            foreach (Animator animator in Active().SelectMany(g => g.components.OfType<Animator>())) animator.normalizedTime += Time.deltaTime;
            foreach (var d in destroys.Where(d => d.at <= Time.now + Early).ToArray())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            if (pendingScene != null) Build(pendingScene);
            Input.EndFrame(false);
        }

        // Gravity 9.81 * gravityScale on bodies that are not kinematic, forces, then each body moves
        // by velocity. A body in collision with an object that has no body of its own (the ground, a
        // belt) does not fall through it.
        static void Physics()
        {
            float dt = Time.fixedDeltaTime;
            Rigidbody2D[] bodies = Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null).ToArray();
            foreach (Rigidbody2D rb in bodies.Where(rb => !rb.isKinematic))
            {
                rb.velocity = new Vector2(rb.velocity.x + rb.force.x * dt, rb.velocity.y + (rb.force.y - 9.81f * rb.gravityScale) * dt);
                rb.force = Vector2.zero;
            }
            foreach (Contact c in contacts.Where(c => !c.trigger && c.phase != "Exit"))
            {
                Hold(Body(c.a), Body(c.b));
                Hold(Body(c.b), Body(c.a));
            }
            foreach (Rigidbody2D rb in bodies)
            {
                Vector3 p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
            }
        }

        static void Hold(Rigidbody2D body, Rigidbody2D support)
        {
            if (body != null && !body.isKinematic && support == null && body.velocity.y < 0) body.velocity.y = 0;
        }

        // The body that an object's collider belongs to: its own or its nearest parent's.
        static Rigidbody2D Body(GameObject g)
        {
            for (Transform t = g.transform; t != null; t = t.parent)
            {
                if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
            }
            return null;
        }

        static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy).ToArray();

        static IEnumerable<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();

        static void Send(GameObject target, string message, object argument)
        {
            if (!scene.Contains(target) || !target.activeInHierarchy) return;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray()) Call(b, message, argument);
        }

        static void Call(MonoBehaviour b, string message, params object[] arguments)
        {
            b.GetType().GetMethod(message, Methods)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void StartRoutine(Routine r)
        {
            if (r.Advance()) routines.Add(r);
        }

        internal static void Destroy(GameObject target, float t) => destroys.Add((target, Time.now + t));

        static void Remove(GameObject target)
        {
            if (!scene.Remove(target)) return;
            foreach (Transform child in target.transform.children) Remove(child.gameObject);
            routines.RemoveAll(r => r.owner.gameObject == target);
            foreach (Contact c in contacts.Where(c => c.a == target || c.b == target)) c.phase = "Exit";
        }

        static void Build(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build)) throw new InvalidOperationException("Scene '" + sceneName + "' is not registered");
            scene.Clear();
            routines.Clear();
            contacts.Clear();
            destroys.Clear();
            pendingScene = null;
            activeScene = sceneName;
            build();
        }

        // Copies an object under a parent, then points the copies' references at the copy's parts.
        internal static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> copies = null)
        {
            bool top = copies == null;
            copies ??= new Dictionary<object, object>();
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                Component part = c.Copy();
                part.gameObject = copy;
                copy.components.Add(part);
                copies[c] = part;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
            if (top)
            {
                foreach (Component part in copies.Values.OfType<Component>())
                {
                    for (Type type = part.GetType(); type != null; type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(Methods | BindingFlags.DeclaredOnly))
                        {
                            if (field.GetValue(part) is Object o && copies.TryGetValue(o, out object mapped)) field.SetValue(part, mapped);
                        }
                    }
                }
            }
            return copy;
        }
    }
}
