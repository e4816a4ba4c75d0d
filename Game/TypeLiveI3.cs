/// <summary>
/// Byte-backed lifetime rules: LiveOnTime at 0 and LiveWhenDie at 1.
/// </summary>
public enum TypeLiveI3 : byte
{
	LiveOnTime,
	LiveWhenDie
}
