/*
 * Boss state action that moves the Miniboss2Zone9Controller body to random points in the upper
 * screen area while firing three volleys, then asks the controller for state 4 after four seconds.
 * OnEnter starts timed coroutines for the state change, the volleys and the animation reset, and
 * OnUpdate picks the movement style each frame. When countPartLive is zero, the body either glides
 * to each target in 0.8 s or jumps to a new target every half second; which one is chosen at
 * random on entry. Otherwise it glides more slowly, over 2 s. GetDestination supplies each next
 * target on the other side of x = 0 from the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2Z9Gun3Bullet : FSMActionBoss
{
    protected Miniboss2Zone9Controller _controller;
    protected Vector3 target;
    private int rdMove;
    private float time;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        this._controller = (Miniboss2Zone9Controller)enemyController;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller.moveLineBody.SetupBeforMove();
        target = GetDestination();
        StartCoroutine(ChangeState());
        // Shooting and the attack animation start only when isActionIngame is true, while the 4 s
        // state change is scheduled either way.
        if (Singleton<GameController>.Instance.isActionIngame)
        {
            StartCoroutine(Shoot());
            StartCoroutine(ChangeAni());
            _controller.animator.SetBool("isBodyAttack", true);
        }

        // The integer Random.Range excludes its upper bound, so rdMove is 0 or 1 and fixes glide
        // or jump movement for the whole state.
        this.rdMove = Random.Range(0, 2);
        this.time = 0.0f;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (_controller.countPartLive == 0)
        {
            if (this.rdMove == 0)
                _controller.moveLineBody.MoveToTargetWithTime(this._controller.transform, this.target, 0.8f, new System.Action(this.OnMoveCompleted));
            else
            {
                this.time += Time.deltaTime;
                // In jump mode, frame time accumulates until it passes 0.5 s; then the timer
                // resets and the body is placed directly on a new destination.
                if ((double) this.time <= 0.5)
                    return;
                this.time = 0.0f;
                this.target = this.GetDestination();
                this._controller.transform.position = this.target;
            }
        }
        else
        {
            // While parts are still alive, the body moves over 2 s instead of 0.8 s.
            _controller.moveLineBody.MoveToTargetWithTime(this._controller.transform, this.target, 2f, new System.Action(this.OnMoveCompleted));
        }
    }

    protected void OnMoveCompleted()
    {
        _controller.moveLineBody.SetupBeforMove();
        this.target = this.GetDestination();
    }

    /// <summary>
    /// For example, at x = 2 the new x is drawn between tranSideLeft.x + 1 and 0, and at x = -2 it
    /// is drawn between 1 and tranSideRight.x - 1; y lies between 3 and tranSideTop.y - 1.5, and z
    /// stays 0.
    /// </summary>
    public virtual Vector3 GetDestination()
    {
        Vector3 des = Vector3.zero;
        if ((double) _controller.transform.position.x >= 0.0)
            des.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 1f, 0.0f);
        else
            des.x = Random.Range(1f, Singleton<GameManager>.Instance.tranSideRight.position.x - 1f);
        des.y = Random.Range(3f, Singleton<GameManager>.Instance.tranSideTop.position.y - 1.5f);
        return des;
    }

    private IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(4f);
        this._controller.ChangState(4);
    }

    private IEnumerator Shoot()
    {
        // Fires three volleys 1.5 s apart, each firing waves 0 to 2; the third volley goes at 3 s,
        // before the 4 s state change.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                _controller.bulletController.listWave[j].Shot();
            }
            yield return new WaitForSeconds(1.5f);
        }
    }

    private IEnumerator ChangeAni()
    {
        // Clears isBodyAttack at 4.5 s, half a second after ChangeState has requested state 4.
        yield return new WaitForSeconds(4.5f);
        _controller.animator.SetBool("isBodyAttack", false);
    }
}
