// Stand-in for the Unity engine's UnityEngine.Object: Instantiate copies a whole hierarchy, Destroy
// takes effect at the end of the frame, after which the object compares equal to null.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            return Engine.Clone(original, parent);
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// A Component target throws InvalidCastException here, unlike Unity, which keeps that
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }
}
