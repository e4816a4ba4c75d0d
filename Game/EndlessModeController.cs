using System;

/// <summary>
/// Endless mode: the levels one after another, the enemies' HP coefficient rising at each change.
/// </summary>
[Serializable]
public class EndlessModeController
{
    public int coefficientHP;
    public int levelEndless = 1;

    /// <summary>
    /// Chooses the endless level to play (the current one at the start, else the next) when the
    /// level exists; false when it does not.
    /// </summary>
    public bool GetLevelToLoad(bool isStart)
    {
        int level = isStart ? levelEndless : levelEndless + 1;
        if (Singleton<GameController>.Instance.GetLevel(level) == null)
        {
            return false;
        }
        levelEndless = level;
        Singleton<GameManager>.Instance.profileUser.SetCurrentLevelSelect(level);
        return true;
    }

    /// <summary>The next level loaded is the given one.</summary>
    public void ResetLevelModeEnless(int level)
    {
        levelEndless = level - 1;
    }
}
