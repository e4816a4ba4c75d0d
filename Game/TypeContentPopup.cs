/*
 * Popup content kinds: None is pinned to -1, so Exit starts at 0 and PuchaseFailed lands at 28.
 */
#region TypeContentPopup

public enum TypeContentPopup
{
	None = -1,
	Exit,
	PuchaseSuccess,
	Network,
	ThankRate,
	CommingSoon,
	SyncSuccess,
	ShareFaild,
	Sync,
	GiftCode_Empty,
	GiftCode_NotFound,
	GiftCode_existing,
	GiftCode_FailVersion,
	UnlockZone,
	SavePointEndless,
	UnlockEndless,
	NotiUnlockEndless,
	UnlockBossMode,
	ConditionUnlockBossMode,
	ConditionUnlockLevelBoss,
	ConditionUnlockZone,
	ConditionUnlockPVP,
	Giftcode_Expired,
	Unlock_ModeEasy,
	Unlock_ModeNormal,
	NotEnuoghtMaterrial,
	NotiUnlockPVP,
	Save,
	Save_Success,
	PuchaseFailed,
	/// <summary>
	/// Pinned to 30 so that no member takes 29, which puts UnlockWarZone at 31.
	/// </summary>
	ConditionUnlockWarZone = 30,
	UnlockWarZone
}

#endregion
