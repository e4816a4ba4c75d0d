/// <summary>
/// A tutorial step's saved state as the number PlayerDataManager.GetStateTutorial returns.
/// </summary>
public static class TutorialState
{
    public const int IN_PROGRESS = (int)StageTut.InProgress;
    public const int DONE = (int)StageTut.Done;
}
