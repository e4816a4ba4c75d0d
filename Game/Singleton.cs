using System;
using UnityEngine;

/// <summary>
/// One instance of T: the one in the scene if there is one, else made on a new GameObject named by
/// SingletonAttribute (the type name without it), kept across scene loads as the attribute says.
/// A second copy that wakes while the first lives destroys itself.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static bool Instantiated
    {
        get { return _instance != null; }
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                var found = FindObjectOfType<T>();
                if (found == null)
                {
                    var sa = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute)) as SingletonAttribute;
                    found = new GameObject(sa != null && !string.IsNullOrEmpty(sa.Name) ? sa.Name : typeof(T).Name).AddComponent<T>();
                }
                Keep(found);
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            Keep(this as T);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    private static void Keep(T instance)
    {
        _instance = instance;
        var sa = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute)) as SingletonAttribute;
        if (sa == null || sa.IsDontDestroy)
        {
            DontDestroyOnLoad(instance.gameObject);
        }
    }
}
