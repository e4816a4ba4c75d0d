/*
 * Fires up to three lightning beams from this object, each probing straight up or at a slant for
 * the nearest hit on two layers. SetAOE creates any missing beams and sets their count, and Init
 * hides them and applies the sound setting. Shot, called every frame while firing, shows the beams
 * on its first call after hiding, then casts and deals damage every 0.05 seconds. HideAll sets
 * isHide again, so the next Shot re-runs ActiveBullet.
 */
using UnityEngine;

public class BulletLightningController : MonoBehaviour
{
    public Transform[] posBullet;//0 là cth -1 -2 là 2 bên
    public BulletLighting prefabBulletLightning;
    public BulletLighting bullet1;
    public BulletLighting bullet2;
    public BulletLighting bullet3;
    Vector2 dir1 = Vector2.up;
    Vector2 dir2 = Vector2.up;
    Vector2 dir3 = Vector2.up;
    int layerMask;
    public AudioSource soundShot;

    /// <summary>
    /// A value of 1 uses only the centre beam, 2 only the two side beams, and any other value all
    /// three.
    /// </summary>
    [SerializeField] int bulletNum = 3;
    [SerializeField] private float angle = 10;
    public bool isHide = true;


    #region bullet
    public void SetAOE(int aoe)
    {
        bulletNum = aoe;
        // Each beam is created once, parented to its muzzle transform, and reused on later calls.
        if (bullet1 == null)
        {
            bullet1 = Instantiate(prefabBulletLightning, posBullet[0]);
        }
        if (bullet2 == null)
        {
            bullet2 = Instantiate(prefabBulletLightning, posBullet[1]);
        }

        if (bullet3 == null)
        {
            bullet3 = Instantiate(prefabBulletLightning, posBullet[2]);
        }

        // Forces the next Shot to re-run ActiveBullet with the new count.
        isHide = true;
    }
    /// <summary>
    /// được sử dụng lúc đầu tiên đạn đc trigger, định nghĩa đạn sẽ xuất hiện ở start point và quỹ đạo
    /// </summary>
    private void ActiveBullet()
    {

        if (bulletNum == 1)
        {
            posBullet[0].gameObject.SetActive(true);
            posBullet[1].gameObject.SetActive(false);
            posBullet[2].gameObject.SetActive(false);

        }
        else if (bulletNum == 2)
        {
            // Two beams spread by half the angle to each side: with angle 10, tan(5°) ≈ 0.087, so
            // offsetX ≈ 0.70.
            dir2.x = Mathf.Tan(angle * Mathf.PI / (360));
            dir3.x = -Mathf.Tan(angle * Mathf.PI / (360));

            posBullet[0].gameObject.SetActive(false);
            posBullet[1].gameObject.SetActive(true);
            posBullet[2].gameObject.SetActive(true);

        }
        else
        {
            // Three beams use the full angle: tan(10°) ≈ 0.176, giving offsetX ≈ 1.41, while the y
            // of each direction stays 1.
            dir2.x = Mathf.Tan(angle * Mathf.PI / (180));
            dir3.x = -Mathf.Tan(angle * Mathf.PI / (180));
            posBullet[0].gameObject.SetActive(true);
            posBullet[1].gameObject.SetActive(true);
            posBullet[2].gameObject.SetActive(true);
        }
        bullet1.offsetX = 0;
        // Scaling the slope by 8 sets how far sideways an unhit beam's end point lies.
        bullet2.offsetX = dir2.x * 8;
        bullet3.offsetX = dir3.x * 8;




    }
    /// <summary>
    /// ẩn tất cả viên đạn, dùng để reset, unActive skill tránh lãng phí
    /// </summary>

    public void HideAll()
    {
        posBullet[0].gameObject.SetActive(false);
        posBullet[1].gameObject.SetActive(false);
        posBullet[2].gameObject.SetActive(false);
        isHide = true;
        if (soundShot != null && soundShot.enabled)
        {
            soundShot.enabled = false;
        }
    }
    #endregion
    float time = .05f;
    float tmpTime;
    public void Init()
    {
        HideAll();
        // Only colliders on layers 9 and 17 are hit by the casts.
        layerMask = (1 << 9) | (1 << 17);
        if (Singleton<GameManager>.Instance.profileUser.GetOnSoundFX())
        {
            if (soundShot != null)
            {
                soundShot.mute = false;
            }
        }
        else
        {
            if (soundShot != null)
            {
                soundShot.mute = true;
            }
        }
    }
    private void CheckTarget1()
    {
        // All casts start at the controller's position with radius 0.3 and length 20, not at the
        // muzzles.
        RaycastHit2D hit = Physics2D.CircleCast(transform.position, .3f, dir1, 20, layerMask);
        if (hit.collider != null)
        {
            bullet1.SetTarget(hit.collider.transform.position);
            CheckDPS(hit.collider);
        }
        else
        {
            bullet1.NoTarget();
        }
    }
    private void CheckDPS(Collider2D col)
    {
        // Damage is applied once per cast, so about twenty times a second while a target stays in
        // the beam.
        IHealth health = col.transform.parent.GetComponent<IHealth>();
        if (health != null)
        {
            health.HP(Singleton<GameController>.Instance.shipController.Damage, false, null);
        }
    }
    private void CheckTarget2()
    {
        RaycastHit2D hit = Physics2D.CircleCast(transform.position, .3f, dir2, 20, layerMask);
        if (hit.collider != null)
        {
            bullet2.SetTarget(hit.collider.transform.position);
            CheckDPS(hit.collider);
        }
        else
        {
            bullet2.NoTarget();
        }
    }

    private void CheckTarget3()
    {
        RaycastHit2D hit = Physics2D.CircleCast(transform.position, .3f, dir3, 20, layerMask);
        if (hit.collider != null)
        {
            bullet3.SetTarget(hit.collider.transform.position);
            CheckDPS(hit.collider);
        }
        else
        {
            bullet3.NoTarget();
        }
    }
    public void Shot()
    {
        if (isHide)
        {
            isHide = false;
            ActiveBullet();
            if (soundShot != null && !soundShot.enabled)
            {
                soundShot.enabled = true;
            }
        }

        // tmpTime carries over between calls, so the casts run once each time more than 0.05
        // seconds of frame time has built up.
        tmpTime += Time.deltaTime;
        if (tmpTime > time)
        {
            tmpTime = 0;
            switch (bulletNum)
            {
                case 1:
                    {
                        CheckTarget1();
                        break;
                    }
                case 2:
                    {
                        CheckTarget2();
                        CheckTarget3();
                        break;
                    }
                default:
                    {
                        CheckTarget1();
                        CheckTarget2();
                        CheckTarget3();
                        break;
                    }
            }
        }

    }
}
