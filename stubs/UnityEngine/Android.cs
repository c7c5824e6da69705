// Stand-in for the Unity engine's Java bridge. There is no Java here: each call is logged with
// its class, method and arguments, and a call that returns an object returns a named handle.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Logged(methodName, args); }

        public void CallStatic(string methodName, params object[] args) { Logged(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Handle<T>(Logged(methodName, args)); }

        public T GetStatic<T>(string fieldName) { return Handle<T>(className + "." + fieldName); }

        public override string ToString() { return className; }

        string Logged(string methodName, object[] args)
        {
            string call = className + "." + methodName + "(" + string.Join(", ", args.Select(a => a + "")) + ")";
            Debug.Log("Java " + call);
            return call;
        }

        static T Handle<T>(string name)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
