/// <summary>
/// A tutorial step's saved state; the same numbers as TutorialState.
/// </summary>
public enum StageTut
{
    None,
    InProgress,
    Done
}
