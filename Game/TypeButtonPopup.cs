/*
 * Six popup button colours, Blue at 0 through Purple at 5.
 */
#region ButtonPopupType

public enum TypeButtonPopup
{
	Blue,
	Red,
	Orange,
	Green,
	Grey,
	Purple,
}

#endregion
