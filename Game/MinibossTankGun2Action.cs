/*
 * FSM action that only stores a MinibossTank reference through Init and overrides no state hooks.
 */
using Common.FSM;
using SkyForce;

public class MinibossTankGun2Action : FSMAction
{
    private MinibossTank bossTank;

    public MinibossTankGun2Action(FSMState owner) : base(owner)
    {
    }
    public void Init(MinibossTank boss)
    {
        bossTank = boss;
    }
}
