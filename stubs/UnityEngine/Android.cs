// Stand-in for Unity's bridge to Android's Java classes (AndroidJavaClass, AndroidJavaObject):
// there is no Java here. Each object records what its set* and putExtra calls give it; starting an
// activity prints the intent it starts, and showing a toast prints its text.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "putExtra")
                values.Add(new KeyValuePair<string, object>((string)args[0], args[1]));
            else if (methodName.StartsWith("set"))
                values.Add(new KeyValuePair<string, object>(methodName.Substring(3).ToLowerInvariant(), args[0]));
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
                Debug.Log("Android startActivity " + args[0]);
            if (methodName == "show")
                Debug.Log("Android toast: " + values.First(v => v.Key == "text").Value);
        }

        // A static field reads as its qualified name; an object field gives a new object of that name.
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            var made = new AndroidJavaObject(className + "." + methodName);
            made.values.Add(new KeyValuePair<string, object>("text", args[1]));
            return (T)(object)made;
        }

        public override string ToString()
        {
            return className + " " + string.Join(", ", values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
