/// <summary>
/// Two treasure rarities: Rare at 0 and Epic at 1.
/// </summary>
public enum TypeTreasure
{
	Rare,
	Epic
}
