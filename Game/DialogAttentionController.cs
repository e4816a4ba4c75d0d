/// <summary>
/// The attention dialog: the one-button form of the game's dialog (DialogAttentionController.Instance
/// is the dialog's instance).
/// </summary>
public class DialogAttentionController : DialogBehaviour
{
}
