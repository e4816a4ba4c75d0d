/// <summary>
/// The side of the screen the in-game skill buttons sit on (the player's setting).
/// </summary>
public enum PositionSkill
{
    LEFT,
    RIGHT
}
