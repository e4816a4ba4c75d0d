// The namespace the big boss's body actions import (BBZ11BodyRandomBulletAction,
// BBZ11BodyShurikenAction); they use none of its members, the boss states being global classes.
namespace FSM_Boss_Action
{
}
