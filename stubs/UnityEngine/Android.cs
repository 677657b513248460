// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject (engine not available here). This host is not an Android
// player: there is no Java VM, so as on any non-Android Unity player, creating one throws; callers fall back as they
// do off Android (e.g. MainAppInput quits through Application.Quit).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args) { throw new Exception("no Java VM"); }
        public T GetStatic<T>(string fieldName) { throw new Exception("no Java VM"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new Exception("AndroidJavaClass " + className + ": no Java VM (not an Android player)");
        }
    }
}
