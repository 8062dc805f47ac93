// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, written from the game's use of them. The world they live in is in World.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public virtual string name { get; set; }

        static bool Dead(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) =>
            Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes the object at the end of the step, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!Dead(obj)) World.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object => World.Clone(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            World.Clone(original, position, rotation);
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] internal bool activeSelfValue = true;
        string objectName;

        public string tag = "Untagged";
        public Transform transform { get; }

        /// <summary>
        /// A new object in the scene; its scripts wake at the start of the next step. As in the
        /// engine, a RectTransform among the components becomes the object's transform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            objectName = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform { owner = this } : new Transform { owner = this };
            this.components.Add(transform);
            World.objects.Add(this);
            foreach (var type in components) if (type != typeof(RectTransform)) AddComponent(type);
        }

        public override string name { get => objectName; set => objectName = value; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            // Awake waits for the next step here; Unity runs Awake and OnEnable inside
            // AddComponent when the object is active.
            World.QueueAwake(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list) where T : class
        {
            if (!go.activeInHierarchy && !go.isPrefab) return;
            foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in go.transform.children) Collect(child.gameObject, list);
        }

        public T GetComponentInParent<T>() where T : class
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Shows or hides the object; scripts get OnEnable or OnDisable as it changes.</summary>
        public void SetActive(bool value)
        {
            if (destroyed || value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) World.ActiveChanged(this, !was);
        }

        /// <summary>The first active object in the scene with this name; never a prefab.</summary>
        public static GameObject Find(string name)
        {
            // Only whole names match here; Unity also reads a name containing '/' as a path
            // through children.
            foreach (var go in World.objects)
                if (!go.isPrefab && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : class => owner.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() where T : class => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        /// <summary>A disabled script gets no Start, updates, OnEnable or coroutine steps.</summary>
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (owner != null && owner.activeInHierarchy && World.awoken.Contains(this))
                    World.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => World.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            World.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => World.invokes.RemoveAll(i => i.target == this);

        public void CancelInvoke(string methodName) =>
            World.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        /// <summary>Runs the routine up to its first yield now, then one more part each step.</summary>
        public object StartCoroutine(IEnumerator routine)
        {
            var co = new World.Coroutine { owner = this, routine = routine };
            // Every yielded value waits one step here; Unity waits out a WaitForSeconds or a
            // nested coroutine.
            if (World.Advance(co)) World.coroutines.Add(co);
            return co;
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentValue;
            set
            {
                parentValue?.children.Remove(this);
                // Only the world position is kept here; Unity keeps world rotation and scale too
                // when the parent changes.
                var world = position;
                parentValue = value;
                value?.children.Add(this);
                position = world;
                if (value != null) SetPrefab(gameObject, value.gameObject.isPrefab);
            }
        }

        static void SetPrefab(GameObject go, bool isPrefab)
        {
            go.isPrefab = isPrefab;
            foreach (var child in go.transform.children) SetPrefab(child.gameObject, isPrefab);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        /// <summary>World position: the parent's scale, then rotation, then position apply to the local one.</summary>
        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        internal Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        internal Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = Quaternion.Inverse(rotation) * (point - position);
            var s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
        }
    }

    public class RectTransform : Transform { }
}
