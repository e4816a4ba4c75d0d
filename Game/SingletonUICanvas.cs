/*
 * Keeps a single shared copy of the UICanvas subclass T, which starts hidden. Instance reuses a
 * copy already in the scene or, failing that, loads the prefab named by T's SingletonAttribute
 * from Resources, and Awake removes extra copies. The statics live in a generic class, so each
 * closed type T has its own _instance and _instantiated. OnDestroy clears the flag, so the next
 * Instance read searches or loads again.
 */
using System;
using UnityEngine;

public class SingletonUICanvas<T> : UICanvas where T : UICanvas
{
    private static T _instance;
    private static bool _instantiated;
    protected bool isDestroy = false;

    private Action _onHide;

    public virtual void Awake()
    {
        base.Awake();
        canvas.enabled = false;
        isShow = false;
        canvas.worldCamera = Camera.main;
        isDestroy = false;
        // A second T in the scene means one copy is extra: any copy but the instance already taken,
        // or with none taken, the first found. It destroys itself and sets isDestroy so subclasses
        // can skip their own setup.
        var objs = FindObjectsOfType<T>();
        if (objs.Length > 1 && this != (_instantiated ? _instance : objs[0]))
        {
            isDestroy = true;
            Destroy(gameObject);
        }
    }

    public static bool Instantiated
    {
        get { return _instantiated; }
    }

    public static T Instance
    {
        get
        {
            if (_instantiated == true)
            {
                return _instance;
            }
            else
            {
                var type = typeof(T);
                var sa =
                    Attribute.GetCustomAttribute(type, typeof(SingletonAttribute))
                    as SingletonAttribute;
                // Copies already in the scene come before the prefab: the first one found is kept
                // and the rest are destroyed at once.
                T[] objs = FindObjectsOfType<T>();
                if (objs.Length > 0)
                {
                    _instance = objs[0];
                    if (objs.Length > 1)
                    {
                        for (int i = 1; i < objs.Length; i++)
                        {
                            DestroyImmediate(objs[i].gameObject);
                        }
                    }

                    if (sa != null && sa.IsDontDestroy == true)
                        DontDestroyOnLoad(_instance.gameObject);
                    _instantiated = true;

                    return _instance;
                }

                // The prefab path needs the attribute, a non-empty Name and a Resources asset by
                // that name. If any is missing, Instance returns null and _instantiated stays
                // false, so the next read tries again.
                if (sa == null)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(sa.Name))
                {
                    return null;
                }

                var prefab = Resources.Load(sa.Name) as GameObject;
                if (prefab == null)
                {
                    return null;
                }

                var clone = Instantiate(prefab);
                _instance = clone.GetComponent<T>();
                // Unity names a clone with a "(Clone)" suffix, so this renames it after the type.
                clone.name = type.ToString();
                if (sa.IsDontDestroy == true)
                    DontDestroyOnLoad(_instance.gameObject);

                _instantiated = true;
                return _instance;
            }
        }

        private set
        {
            _instance = value;
            _instantiated = (value != null);
        }
    }

    public virtual void OnDestroy()
    {
        _instantiated = false;
    }

    public void SetOnHide(Action action)
    {
        // There is only one slot, so each call replaces the earlier callback. The callback is not
        // cleared after it runs, so it fires on every hide until replaced.
        _onHide = action;
    }

    public override void OnDisableCanvas()
    {
        base.OnDisableCanvas();
        if (_onHide != null)
        {
            _onHide();
        }
    }
}
