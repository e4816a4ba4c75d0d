using System;

/// <summary>
/// Names the object or Resources prefab a singleton is made from, and whether it is kept across
/// scene loads (kept unless told otherwise).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class SingletonAttribute : Attribute
{
    public string Name { get; private set; }
    public bool IsDontDestroy { get; private set; }

    public SingletonAttribute(string name, bool isDontDestroy = true)
    {
        Name = name;
        IsDontDestroy = isDontDestroy;
    }
}
