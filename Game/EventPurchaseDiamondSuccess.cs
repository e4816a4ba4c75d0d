/// <summary>
/// Raised when a pack purchase ends: isSucess when it was paid and its rewards given.
/// </summary>
public class EventPurchaseDiamondSuccess : GameEvent
{
    public bool isSucess;

    public EventPurchaseDiamondSuccess(bool isSucess)
    {
        this.isSucess = isSucess;
    }
}
