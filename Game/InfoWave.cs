using System;

/// <summary>
/// A wave of a level: which enemy, how many, when it comes in and how far apart on its path.
/// </summary>
[Serializable]
public class InfoWave
{
    public EnemyController enemy;
    public int number = 1;
    public float timeStart;
    public float distance = 0.1f;
}
