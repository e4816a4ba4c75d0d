using SkyForce.Singleton;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;
using static Spine.Unity.SkeletonUtilityBone;

/// <summary>
/// 1. Hien thu laser
/// 2. Ban trong thoi gian nhat dinh ()
/// 3. Khong co thi se o dinh cua enemy
/// Tinh toni gian hanh dong xong roi moi ban
/// </summary>
public class CrabGunLazeLegs : FSMActionBoss
{
    private BossCrabController _controller;
    [Header("====== Attack LEG Laser =====")]
    [SerializeField] float moveSpeed;

    //==========BOSS=============
    /// <summary>
    /// TIME_ATTACK
    /// </summary>
    [SerializeField] float TIME_ACTION;
    [Range(0, 1)]
    public float damagePerSecond;
    public CrabLaserDamage[] lasers;
    public float[] legsRotation;
    public Transform[] tranLegs;
    private bool isActiveLaser;
    private float damage;
    private float timeCounter;
    public float timeRotate;
    public float speedRotateLaze;
    private int index;
    private float angleLegs01, angleLegs23, angleLegs45, angle;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
        damage = damagePerSecond * GameController.Instance.shipController.maxHp;

        lasers.ToList().ForEach(x => x.Init(damage));
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // The lasers appear 1 s after entry. IEChangeState waits TIME_ACTION + 1 s, so they still
        // burn for TIME_ACTION seconds.
        Helper.StartActionNotUseCorutines(() =>
        {
            ShowLaser(true);
        }, 1f);

        tranLegs.ToList().ForEach(x =>
        {
            // Override lets this script set the leg bone rotations instead of the animation. They
            // are returned to Follow when the state ends.
            x.GetComponent<SkeletonUtilityBone>().mode = Mode.Override;
        });

        _controller.ChangeMoveRandomSpeed(moveSpeed);

        StartCoroutine(IEChangeState());
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        timeCounter += Time.deltaTime;
        if (isActiveLaser)
        {
            // Each time timeCounter passes timeRotate × index, index increases and the target
            // angles flip. Even index gives 45/10/25, odd gives -10/-30/-25. With timeRotate 2,
            // flips happen at 0, 2, 4 s and so on.
            if (timeCounter > timeRotate * index)
            {
                index++;
                angleLegs01 = index % 2 == 0 ? 45 : -10;
                angleLegs23 = index % 2 == 0 ? 10 : -30;
                angleLegs45 = index % 2 == 0 ? 25 : -25;
            }
            RotateLasers();
        }
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION + 1f);
        _controller.ChangeMoveRandomSpeed(1f);

        ShowLaser(false);
        ChangeActionState();

        tranLegs.ToList().ForEach(x =>
        {
            x.GetComponent<SkeletonUtilityBone>().mode = Mode.Follow;
        });
    }

    private void ShowLaser(bool isShow)
    {
        isActiveLaser = isShow;
        lasers.ToList().ForEach(x => x.gameObject.SetActive(isShow));
        // Leg rotations are zeroed when the lasers hide, before the bones go back to Follow.
        if (isShow == false) ResetLasers();
    }

    private void ResetLasers()
    {
        for (int i = 0; i < tranLegs.Length; i++)
        {
            tranLegs[i].transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    //setting up raycast from another transform to a target
    void SetLineRenderer(LineRenderer line, Vector3 point1, Vector3 point2)
    {
        line.SetPosition(0, point1);
        line.SetPosition(1, point2);
    }

    /// <summary>
    /// Co the player se tranh duoc  vi enemy se giu nguyen transform laser o vi tri dinh dau tien
    /// </summary>
    private void ChangeActionState()
    {
        _controller.ChangeStateAttack();
    }

    private void RotateLasers()
    {
        for (int i = 0; i < tranLegs.Length; i++)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // Legs 0/1 use angleLegs01, 2/3 angleLegs23 and 4/5 angleLegs45. The even leg gets
                    // the angle and the odd leg its negative, so each pair mirrors. The int cast
                    // truncates the angle.
                    angle = (int)(i % 2 == 0 ? angleLegs01 : -angleLegs01);
                    break;
                case 2:
                case 3:
                    angle = (int)(i % 2 == 0 ? angleLegs23 : -angleLegs23);
                    break;
                case 4:
                case 5:
                    angle = (int)(i % 2 == 0 ? angleLegs45 : -angleLegs45);
                    break;
            }
            RotateSingleLaser(angle, tranLegs[i]);
        }
    }

    public void RotateSingleLaser(float angle, Transform transRotate)
    {
        // Eases toward the target each frame. Speed 5 at 60 fps covers 1/12 of the remaining angle
        // per frame.
        transRotate.rotation = Quaternion.Lerp(transRotate.rotation, Quaternion.Euler(0, 0, angle), speedRotateLaze * Time.deltaTime);
    }
}
