using UniRx;

/// <summary>
/// What the player has earned in the level being played: its coins and its score.
/// </summary>
public class DataGame
{
    public int coin;
    public IntReactiveProperty score = new IntReactiveProperty();
    // Job 13 (the Octopus): the level's play time runs once the boss has appeared.
    public bool isActiveTimePlay;

    /// <summary>Enemies killed in the level (the kill mission).</summary>
    public int numEnemyDie;
}
