/// <summary>
/// Eight match outcomes: win or fail by normal, lucky card or HP, then DISCONNECT and EXIT.
/// </summary>
public enum PvpEndGameResult
{
	WIN_NORMAL,
	FAIL_NORMAL,
	WIN_LUCKYCARD,
	FAIL_LUCKYCARD,
	WIN_HP,
	FAIL_HP,
	DISCONNECT,
	EXIT
}
