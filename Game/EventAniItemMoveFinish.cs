/// <summary>
/// Game event that carries one item id, set when the event is constructed.
/// </summary>
public class EventAniItemMoveFinish : GameEvent
{
    public int idItem;

    public EventAniItemMoveFinish(int id)
    {
        this.idItem = id;
    }
}
