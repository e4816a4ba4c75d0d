/*
 * Laser attack for the zone-10 mini boss. On entry the lasers are shown and a timer of TIME_ACTION
 * seconds starts. While they are active, each body gun turns every frame toward the player's ship.
 * When the timer ends, the controller switches attack state, the lasers are hidden and the guns
 * tween back to zero rotation. OnExit clears the active flag, so the guns stop turning even if the
 * timer has not yet run out.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class MB2Z10LaserParallelAction : FSMActionBoss {

    #region === Override ===

    private MiniBoss2Zone10Controller _controller;


    [SerializeField]
    [Header("=== Boss Inspector ===")]
    private float TIME_ACTION;
    [Range(0,1)]
    public float damagePerSecond;

    [SerializeField]
    private Transform[] lasers;
    [SerializeField]
    private Transform[] bodyGuns;

    private float damage;

    private bool isActiveLaser = false;

    private float timeCounter = 0;

    public float timeRotate;

    public float speedRotateLaze;

    private int index;

    private float randomRange1;
    private float randomRange2;

    private float rad;

    #endregion

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;

        // Damage is a fraction of the ship's maxHp, read once at Init; for example,
        // damagePerSecond 0.1 with maxHp 500 gives 50.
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
            RotateLasers();
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        // Set bool false
        isActiveLaser = false;
    }

    #region ===Private===

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);

        _controller.ChangeAttackState();
        ShowLasers(false);
    }

    private void ShowLasers(bool isShow)
    {
        isActiveLaser = isShow;
        for (int i = 0; i < lasers.Length; i++)
        {
            lasers[i].gameObject.SetActive(isShow);
            // Lasers grow to or shrink from full height along Y over 0.1 s.
            lasers[i].DOScaleY(isShow ? 1 : 0, 0.1F);
        }

        if (isShow == false)
        {
            for (int i = 0; i < bodyGuns.Length; i++)
            {
                // Guns are only tweened back when hiding; while lasers are shown, RotateLasers
                // keeps aiming them at the ship.
                bodyGuns[i].transform.DORotate(Vector3.zero, 0.2F);
            }
        }
    }

    private void RotateLasers()
    {
        for (int i = 0; i < bodyGuns.Length; i++)
        {
            RotateSingleLaser(0, bodyGuns[i]);
        }
    }

    public void RotateSingleLaser(float rad, Transform transRotate)
    {
        // Tìm transform của mục tiêu cần bắn tới
        Transform target = GameController.Instance.shipController.transform;

        // Tính góc bắn lên wá bé nên phải quy ra độ
        float angle = Mathf.Atan2((target.position.y - transRotate.position.y), (target.position.x - transRotate.position.x)) * Mathf.Rad2Deg + 90;

        // Lerp thì cho nó mượt hơn thôi ko cũng dc
        transRotate.rotation = Quaternion.Lerp(transRotate.rotation, Quaternion.Euler(0f, 0f, angle), speedRotateLaze * Time.deltaTime);
    }
    #endregion
}
