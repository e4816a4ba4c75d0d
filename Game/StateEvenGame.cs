/// <summary>
/// Four event lifecycle states valued 0 to 3: NotHas, InComming, Activing and End.
/// </summary>
public enum StateEvenGame
{
	NotHas,
	InComming,
	Activing,
	End
}
