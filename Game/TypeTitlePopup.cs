/*
 * Four popup titles: Warning at 0, Thanks at 1, Attention at 2 and Error at 3.
 */
#region TypeTitlePopup

public enum TypeTitlePopup
{
	Warning,
	Thanks,
	Attention,
	Error
}

#endregion
