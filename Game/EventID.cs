/// <summary>
/// The events posted through EventDispatcher.
/// </summary>
public enum EventID
{
    SplineAnimatorChangePath_PauseMove,
    SplineAnimatorChangePath_ResumeMove
}
