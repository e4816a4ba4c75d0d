/// <summary>
/// Plain data holder with two integer arrays, dates and packages.
/// </summary>
public class IapX3
{
	public int[] dates;

	public int[] packages;
}
