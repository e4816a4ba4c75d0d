/*
 * Tracks which bosses in boss mode are open by storing a status per boss id in PlayerDataManager,
 * where -1 marks a reset boss and 0 an open one. Init must fill valueIdBoss first.
 * SetupLevelModeBoss then resets statuses on a new day and reopens every boss whose id is at or
 * below the reached level.
 */
using UnityEngine;
using System;

public class ModeBossController : MonoBehaviour
{
    public int[] valueIdBoss;

    public void Init()
    {
        valueIdBoss = Enum.GetValues(typeof(SkyForce.TypeBoss)) as int[];
    }

    public void SetupLevelModeBoss()
    {
        var isNewDay = Helper.CheckNewDay(Singleton<PlayerDataManager>.Instance.GetTimeLoginModeBoss());
        if (isNewDay)
        {
            ResetLevelBossNewDay();
            Singleton<PlayerDataManager>.Instance.SetTimeLoginModeBoss(DateTime.Now.ToString());
        }
        Setup();
    }

    /// <summary>
    /// Reopens each boss whose id is at most the reached level and whose status is -1. With
    /// levelReached 5 and ids 0, 3 and 7, ids 0 and 3 qualify.
    /// </summary>
    private void Setup()
    {
        var levelReached = Singleton<PlayerDataManager>.Instance.GetLevelReached();
        var id = 0;
        for (int i = 0; i <= levelReached; i++)
        {
            int j = 0;
            for (j = 0; j < valueIdBoss.Length; j++)
            {
                id = valueIdBoss[j];
                if (i == id)
                {
                    if (Singleton<PlayerDataManager>.Instance.GetLevelBoss(id) == -1)
                    {
                        Singleton<PlayerDataManager>.Instance.SetLevelBoss(id, 0);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the position of level in valueIdBoss, or 0 when it is absent, which matches the
    /// first entry.
    /// </summary>
    public int GetIndexLevelBossSelect(int level)
    {
        var indexResult = 0;
        for (int i = 0; i < valueIdBoss.Length; i++)
        {
            if (valueIdBoss[i] == level)
            {
                indexResult = i;
                break;
            }
        }
        return indexResult;
    }

    public void ResetLevelBossNewDay()
    {
        var levelReached = Singleton<PlayerDataManager>.Instance.GetLevelReached();
        var id = 0;
        for (int i = 0; i <= levelReached; i++)
        {
            int j = 0;
            for (j = 0; j < valueIdBoss.Length; j++)
            {
                id = valueIdBoss[j];
                if (i == id)
                {
                    Singleton<PlayerDataManager>.Instance.SetLevelBoss(id, -1);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first index whose status is 0, else the last index, or 0 for an empty array.
    /// </summary>
    public int IndexLevelBossOpen()
    {
        var indexResult = 0;
        int status = 0;
        int id = 0;
        for (int i = 0; i < valueIdBoss.Length; i++)
        {
            id = valueIdBoss[i];
            status = Singleton<PlayerDataManager>.Instance.GetLevelBoss(id);
            if (status == 0)
            {
                indexResult = i;
                break;
            }
            else if(i == valueIdBoss.Length - 1)
            {
                indexResult = i;
            }
        }
        return indexResult;
    }

    /// <summary>
    /// Does the same reset as a new day, but unconditionally.
    /// </summary>
    public void Reset()
    {
        ResetLevelBossNewDay();
        Singleton<PlayerDataManager>.Instance.SetTimeLoginModeBoss(DateTime.Now.ToString());
        Setup();
    }
}
