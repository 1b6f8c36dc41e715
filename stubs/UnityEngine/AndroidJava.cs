// Stand-in for UnityEngine's AndroidJavaObject / AndroidJavaClass / AndroidJavaProxy (no Java device): calls do nothing and return the type's default unless the host answers them.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // The host's side of the device, null when there is none: gets (object, method, args) of each call and gives its answer.
        public static Func<AndroidJavaObject, string, object[], object> host;

        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        T Send<T>(string methodName, object[] args)
        {
            object answer = host == null ? null : host(this, methodName, args);
            return answer is T ? (T)answer : default(T);
        }

        public void Set<T>(string fieldName, T val) { }
        public T Get<T>(string fieldName) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Call(string methodName, params object[] args) { Send<object>(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Send<T>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Send<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Send<T>(methodName, args); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        // The Java side calling the proxy: the host sends a callback by its method name.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, args);
            return null;
        }
    }
}
