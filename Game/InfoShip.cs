using System;

/// <summary>
/// A showcase ship's set-up: its gun and the seconds between volleys.
/// </summary>
[Serializable]
public class InfoShip
{
    public BaseBulletController baseBulletController;
    public float timeShot = 0.2f;
}
