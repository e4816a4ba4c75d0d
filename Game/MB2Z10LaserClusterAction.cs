/*
 * A boss action that shows a set of lasers for TIME_ACTION seconds while swinging their guns
 * between two fixed sets of angles. OnEnter shows the lasers and starts the timer. While the
 * lasers are active, OnUpdate switches the angle set every timeRotate seconds and eases each gun
 * toward its angle. When the timer ends, it requests the next attack state and hides the lasers,
 * which also turns the guns back to zero.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class MB2Z10LaserClusterAction : FSMActionBoss
{
    MiniBoss2Zone10Controller _controller;
    [Header("=== Boss Inspector ===")]
    [SerializeField] private float TIME_ACTION;
    [Range(0, 1)]
    public float damagePerSecond;
    [SerializeField] private Transform[] lasers;
    [SerializeField] private Transform[] laserGuns;
    float damage;
    bool isActiveLaser;
    float timeCounter;
    public float timeRotate;
    public float speedRotateLaze;
    int index = 0;
    float anglePair1;
    float anglePair2;
    float anglePair3;
    float angle;
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = enemy as MiniBoss2Zone10Controller;
        damage = damagePerSecond * GameController.Instance.shipController.maxHp;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        ShowLasers(true);
        StartCoroutine(IEChangeState());
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        if (isActiveLaser)
        {
            timeCounter += Time.deltaTime;
            // index counts the periods that have passed. With timeRotate 1, the first frame
            // already exceeds 0, so index becomes 1 and the odd set is used. Later switches come
            // after 1s, 2s and so on, with at most one switch per frame.
            if (timeCounter > timeRotate * index)
            {
                index++;
                anglePair1 = index % 2 == 0 ? -15 : 0;
                anglePair2 = index % 2 == 0 ? 2 : -6;
                anglePair3 = index % 2 == 0 ? 10 : -12;
            }
            RotateLasers();
        }
    }
    public override void OnExit()
    {
        base.OnExit();
        isActiveLaser = false;
    }
    IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        _controller.ChangeAttackState();
        ShowLasers(false);
    }
    void ShowLasers(bool isShow)
    {
        // Hiding the lasers clears isActiveLaser, which stops OnUpdate from fighting the
        // return-to-zero tween.
        isActiveLaser = isShow;
        for (int i = 0; i < lasers.Length; i++)
        {
            lasers[i].gameObject.SetActive(isShow);
            lasers[i].DOScaleY(isShow ? 1 : 0, 0.1f);
        }
        if (!isShow)
        {
            for (int i = 0; i < laserGuns.Length; i++)
            {
                laserGuns[i].transform.DORotate(Vector3.zero, 0.2f);
            }
        }
    }
    private void RotateLasers()
    {
        for (int i = 0; i < laserGuns.Length; i++)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // Guns are paired as (0,1), (2,3) and (4,5). The even gun takes the pair's
                    // angle and the odd gun takes its mirror, so anglePair1 = -15 gives -15 and
                    // 15. A gun past index 5 keeps the last angle set.
                    angle = i % 2 == 0 ? anglePair1 : -anglePair1;
                    break;
                case 2:
                case 3:
                    angle = i % 2 == 0 ? anglePair2 : -anglePair2;
                    break;
                case 4:
                case 5:
                    angle = i % 2 == 0 ? anglePair3 : -anglePair3;
                    break;
            }
            RotateSingleLaser(angle, laserGuns[i]);
        }
    }
    public void RotateSingleLaser(float angle, Transform transRotate)
    {
        // Lerping by speed times deltaTime covers a fraction of the remaining turn each frame, so
        // the gun approaches its target smoothly instead of snapping to it.
        transRotate.rotation = Quaternion.Lerp(transRotate.rotation, Quaternion.Euler(0, 0, angle), speedRotateLaze * Time.deltaTime);
    }
}
