/// <summary>
/// The ship's HP changed: the part of its maximum it now has.
/// </summary>
public class EventUpdateHp : GameEvent
{
    public float percent;

    public EventUpdateHp(float percent)
    {
        this.percent = percent;
    }
}
