/*
 * Plain data for PvP settings: bonus, level, probability and replay values, a reward list, four
 * PointConfig entries and a play time, with no logic.
 */
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

public class PVPConfig {
    public int firstBonusPoint;

    public int deltaLevelShip;
    public int levelUnlock;

    public float probFake;
    public List<PVPConfigRewardItem> rewardList;

    public float replayMin;

    public float replayMax;

    public float replayMinU;

    public float replayMaxU;

    public PointConfig p1vs1Gold;
    public PointConfig p1vs1Diamond;
    public PointConfig p1vs3Gold;
    public PointConfig p1vs3Diamond;
    public float timePlayPvp;
}
