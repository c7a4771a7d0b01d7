// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject): a Java class name maps to the
// C# stand-in for that class on the Android side, whose static fields and methods the calls reach.
using System;
using System.Collections.Generic;
using AndroidSide;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            ["com.unity3d.player.UnityPlayer"] = typeof(UnityPlayer),
            ["com.bratelingames.unityandroid.Interactor"] = typeof(Interactor),
        };

        readonly Type type;

        public AndroidJavaClass(string className) : base(className)
        {
            if (!classes.TryGetValue(className, out type)) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);

        public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);
    }
}
