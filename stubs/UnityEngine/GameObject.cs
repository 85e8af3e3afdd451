// Stand-in for the Unity engine's GameObject, Component, Transform, RectTransform and MonoBehaviour:
// components on a hierarchy of objects, with the lifecycle that Engine drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<IDisposable> disposables = new List<IDisposable>();
        internal bool persistent;

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            transform = (Transform)Add(componentTypes.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Engine.roots.Add(this);
            foreach (Type type in componentTypes.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        internal GameObject()
        {
        }

        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal GameObject Root
        {
            get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Sync(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = Add(type);
            Engine.Sync(this);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// World position; the stand-in has no parent offsets or rotations.
        /// </summary>
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 eulerAngles
        {
            get { return localEulerAngles; }
        }

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A child of a prefab is part of that asset; a child of a scene object joins the scene.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            // A null newParent throws here, unlike Unity, where SetParent(null) makes the object a
            // scene root.
            newParent.children.Add(this);
            Engine.Sync(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool awoken, enabledState, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Sync(bool active)
        {
            if (active)
            {
                if (!awoken)
                {
                    awoken = true;
                    Engine.Call(this, "Awake");
                }

                if (!enabledState && !destroyed && gameObject.activeInHierarchy)
                {
                    enabledState = true;
                    Engine.Call(this, "OnEnable");
                }
            }
            else if (enabledState)
            {
                enabledState = false;
                Engine.routines.RemoveAll(r => r.owner == this);
                Engine.Call(this, "OnDisable");
            }
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding the component adds nothing else, unlike Unity, which also
        /// adds the required component.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
