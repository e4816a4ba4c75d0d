// Stand-in for the Unity engine (UnityEngine.ScriptableObject): a data asset, made by the host as
// the asset file would be.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
}
