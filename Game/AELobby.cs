/// <summary>
/// A weapon shown in the hangar: it fires on its own timer like a wingman showcase.
/// </summary>
public class AELobby : SELobby
{
}
