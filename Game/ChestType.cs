/// <summary>
/// The chests with their own count of free openings; the chest screen's one-chest button is ShopChest (0).
/// </summary>
public enum ChestType
{
	ShopChest
}
