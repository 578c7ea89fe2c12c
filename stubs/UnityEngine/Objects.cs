// Stand-in for the Unity engine (not Unity's code): the scene objects, their components and the
// scripts' base class, with only the members that the game's scripts and the other stand-ins call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, so that a UI object's Image can hand it on.
            transform = new RectTransform { gameObject = this };
            Host.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Activating an object wakes the scripts below it that have not had Awake.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value && !Host.building)
                Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>The components on this object and its children that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0]
            : components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SendMessage(string methodName, object value)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
                Host.Send(script, methodName, value);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Vector3 angles;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public int childCount => children.Count;

        /// <summary>Each angle is kept in 0..360, as the engine reads them back.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(angles.x, angles.y, angles.z);
            set => eulerAngles = value.eulerAngles;
        }

        /// <summary>The heading on the ground; the stand-in ignores pitch and roll here.</summary>
        public Vector3 forward => new Vector3(MathF.Sin(angles.y * Mathf.Deg2Rad), 0, MathF.Cos(angles.y * Mathf.Deg2Rad));

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => eulerAngles = angles + eulers;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class RectTransform : Transform { }

    /// <summary>
    /// A script. The engine calls its messages (Awake, Start, Update, FixedUpdate, OnTriggerEnter,
    /// ...) by name, private or public.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName) =>
            Host.Run(this, methodName, (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, null, routine);

        public void StopCoroutine(string methodName)
        {
            foreach (var r in Host.routines.Where(r => r.owner == this && r.name == methodName))
                r.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var r in Host.routines.Where(r => r.owner == this))
                r.done = true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal double resumeAt;
        internal int frame;
        internal bool done;

        /// <summary>Runs the routine up to its next yield; one that throws is printed and ends.</summary>
        internal void Advance()
        {
            try
            {
                if (!body.MoveNext())
                    done = true;
                resumeAt = Time.now + (body.Current is WaitForSeconds w ? w.seconds : 0);
                frame = Host.frame;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Collider : Component { }
    public class Collision { }

    /// <summary>Plays nothing; it keeps the clip.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }
}
