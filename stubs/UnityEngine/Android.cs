// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject (engine not available here). This host is not an Android
// player: there is no Java VM, so as on any non-Android Unity player, creating one throws; callers fall back as they
// do off Android (e.g. MainAppInput quits through Application.Quit).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new Exception("AndroidJavaObject " + className + ": no Java VM (not an Android player)");
        }
        public T Call<T>(string methodName, params object[] args) { throw new Exception("no Java VM"); }
        public void Call(string methodName, params object[] args) { throw new Exception("no Java VM"); }
        public T GetStatic<T>(string fieldName) { throw new Exception("no Java VM"); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new Exception("no Java VM"); }
        public void CallStatic(string methodName, params object[] args) { throw new Exception("no Java VM"); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
