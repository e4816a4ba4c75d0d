using System;

/// <summary>
/// The ship's state in play: powered up (the Pow item), and unhurt by hits.
/// </summary>
[Serializable]
public class ParameterShip
{
    public bool isPow;
    public bool isImperishable;
}
