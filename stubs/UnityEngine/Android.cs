// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject and friends). There is no
// Android here: a call is printed and answers nothing.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Android call " + methodName + ": no Android here");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("Android " + this.className + "." + fieldName + ": no Android here");
            return default(T);
        }
    }

    public class AndroidJavaProxy
    {
    }
}
