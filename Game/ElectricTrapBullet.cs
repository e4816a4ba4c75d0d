/*
 * Fires a trap bullet that glides to a spawn point, can slide down, and draws an electric beam
 * from its sprite to a connection point. EnableElectric grows or shrinks the LineRenderer a step
 * at a time through Helper.StartThread, and each step casts rays along the drawn part of the beam.
 * Those rays hurt the ship via SetDamPersecond. The currentLenghtLaser, time and
 * isCheckOneHitPlayer fields carry beam and damage state between steps. HideElectric and OnDisable
 * reset the beam and the movement.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class ElectricTrapBullet : MonoBehaviour
{
    public GameObject sprite;
    private LineRenderer electricRenderer;
    private GameObject fxHeadElectric;
    private bool rendererIsBack;
    private float speedMove;
    private float damage;
    private bool isMoving;

    private void Awake()
    {
        // Needs a child named Trail holding a LineRenderer, otherwise this line throws.
        electricRenderer = transform.Find("Trail").GetComponent<LineRenderer>();
    }

    private void Update()
    {
        if (isMoving)
        {
            // Translate uses local space by default, so down follows the bullet's own rotation, at
            // speedMove units per second.
            transform.Translate(Vector3.down * speedMove * Time.deltaTime);
        }
    }

    private void OnDisable()
    {
        // Resets state so a reused object starts hidden and still.
        electricRenderer.enabled = false;
        isMoving = false;
    }

    public void Init(float speedMove, float damage, Vector3 initPos)
    {
        this.speedMove = speedMove;
        this.damage = damage;
        // Detaching keeps the bullet from following its spawner's transform.
        transform.parent = null;
        transform.DOMove(initPos, 0.3f).SetEase(Ease.OutQuart);
    }

    public void MoveDown()
    {
        isMoving = true;
    }

    private void MoveIdle()
    {
        var des = GetRandomMoveDes();
        transform.DOMove(des, 0.15f).OnComplete(() =>
          {
              if (gameObject.activeInHierarchy)
              {
                  GetRandomMoveDes();
                  MoveIdle();
              }
          });
    }

    private Vector3 GetRandomMoveDes()
    {
        return new Vector3(sprite.transform.position.x, sprite.transform.position.y + Random.Range(-0.2f, 0.2f), 0);
    }

    public virtual void EnableElectric(bool enable, float speed, Transform pointConnect = null)
    {
        if (pointConnect != null)
        {
            gameObject.SetActive(true);
            if (enable)
            {
                electricRenderer.enabled = true;
                rendererIsBack = false;
                // Both ends start at the sprite, so the beam grows outward from nothing.
                electricRenderer.SetPosition(0, sprite.transform.position);
                electricRenderer.SetPosition(1, sprite.transform.position);
                StartCoroutine(Helper.StartThread(() =>
                {
                    electricRenderer.SetPosition(0, sprite.transform.position);
                    if (Vector2.Distance(electricRenderer.GetPosition(1), pointConnect.transform.position) > 0.05f)
                    {
                        // Each step closes a fixed share of the gap: with speed 5 and deltaTime
                        // 0.02, t is 0.1, so the end covers 10% of what remains.
                        electricRenderer.SetPosition(1, Vector3.Lerp(electricRenderer.GetPosition(1), pointConnect.transform.position, speed * Time.deltaTime));
                    }
                    else
                    {
                        // Within 0.05 the end snaps onto the point, so a Lerp that never quite
                        // arrives still lands.
                        electricRenderer.SetPosition(1, pointConnect.transform.position);
                    }
                    currentLenghtLaser = electricRenderer.GetPosition(1);
                    CheckColliderWithPlayer(sprite.transform.position);
                }, () => rendererIsBack == true));
            }
            else
            {
                var isEnd = false;
                // Setting this also meets the stop condition of any growing loop still running.
                rendererIsBack = true;
                electricRenderer.SetPosition(0, sprite.transform.position);
                electricRenderer.SetPosition(1, pointConnect.transform.position);
                StartCoroutine(Helper.StartThread(() =>
                {
                    // The retract stops at 0.5 from the point and hides the beam, ending the loop
                    // through isEnd. Rays cover only the part still drawn, from the start to the point.
                    if (Vector2.Distance(electricRenderer.GetPosition(0), pointConnect.transform.position) > 0.5f)
                    {
                        electricRenderer.SetPosition(0, Vector3.Lerp(electricRenderer.GetPosition(0), pointConnect.transform.position, speed * Time.deltaTime));
                        currentLenghtLaser = pointConnect.transform.position;
                        CheckColliderWithPlayer(electricRenderer.GetPosition(0));
                    }
                    else
                    {
                        isEnd = true;
                        electricRenderer.enabled = false;
                    }
                }, () => isEnd == true));
            }
        }
    }

    public void HideElectric()
    {
        electricRenderer.enabled = false;
        isMoving = false;
        gameObject.SetActive(false);
    }

    bool isCheckOneHitPlayer = false;
    private Vector3 currentLenghtLaser;
    private void CheckColliderWithPlayer(Vector3 start)
    {
        // Three rays 0.5 apart at the start give the beam some thickness. The ship is hurt when any
        // of them reaches it; when none does, the timer resets and the first-contact hit re-arms.
        if (CastingRay(start + 0.5f * Vector3.up) || CastingRay(start) || CastingRay(start - 0.5f * Vector3.up))
        {
            SetDamPersecond();
        }
        else
        {
            time = 0;
            // The field starts false, so the instant hit is armed only after at least one step
            // where every ray misses.
            isCheckOneHitPlayer = true;
        }
    }

    private bool CastingRay(Vector2 origin)
    {
        // Ray length equals the distance to currentLenghtLaser, so only the drawn beam is tested.
        RaycastHit2D rayHit = Physics2D.Raycast(origin, currentLenghtLaser - (Vector3)origin, Vector2.Distance(currentLenghtLaser, origin));
        // Only the first collider counts, so anything not on layer 10 in front of the target
        // blocks it.
        return rayHit.collider != null && rayHit.collider.gameObject.layer == 10;
    }
    float time = 0;
    private void SetDamPersecond()
    {
        if (isCheckOneHitPlayer)
        {
            GameController.Instance.shipController.HP(damage);
            isCheckOneHitPlayer = false;
        }
        time += Time.deltaTime;
        // Repeats the hit each time the timer passes the threshold: with a threshold of 1 and 2.5s
        // of contact after a miss, HP is called three times.
        if (time > GameManager.Instance.enemyConfig.timeDamPersecond)
        {
            time = 0;
            GameController.Instance.shipController.HP(damage);
        }

    }
}
