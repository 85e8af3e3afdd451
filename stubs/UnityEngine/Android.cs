// Stand-in for the Unity engine's Android Java bridge (AndroidJavaClass, AndroidJavaObject): each
// CallStatic prints the call, as the phone's Java plug-in would receive it.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Engine.Say("android", className.Split('.').Last() + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(className + "." + fieldName);
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
