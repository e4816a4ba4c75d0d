/// <summary>
/// On entering this state, marks the boss's appearance finished and immediately asks the controller
/// for an attack state.
/// </summary>
public class MB2Z11AppearAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
    }
	
	public override void OnEnter()
	{
		base.OnEnter();
		_controller.SetupAppearDone(true);
        _controller.ChangeAttackState();
	}
}
