/// <summary>
/// The death state adds no behaviour of its own beyond the base boss action.
/// </summary>
public class Boss2Z9Die : FSMActionBoss {

}
