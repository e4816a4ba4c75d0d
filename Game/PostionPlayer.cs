/// <summary>
/// Three player slots valued 0 to 2: LEFT, MIDDLE and RIGHT.
/// </summary>
public enum PostionPlayer
{
	LEFT,
	MIDDLE,
	RIGHT
}
