using UniRx;

/// <summary>
/// What the player has earned in the level being played: its coins and its score.
/// </summary>
public class DataGame
{
    public int coin;
    public IntReactiveProperty score = new IntReactiveProperty();

    /// <summary>Enemies killed in the level (the kill mission).</summary>
    public int numEnemyDie;

    // The play time runs once a boss has come in.
    public bool isActiveTimePlay;
}
