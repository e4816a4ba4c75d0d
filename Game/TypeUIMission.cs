/// <summary>
/// Byte-backed mission kinds valued 0 to 2, from Kill_All_Enemy through Complete_Level_In_1_minute.
/// </summary>
public enum TypeUIMission : byte
{
	Kill_All_Enemy,
	Repair_All_BaseStation,
	Complete_Level_In_1_minute
}
