using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shock-wave sprite that grows from scaleStart to scaleEnd and fades in over half that time.
/// </summary>
public class BulletSliceWave : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer sprite;
    [SerializeField]
    private Vector3 scaleStart;
    [SerializeField]
    private Vector3 scaleEnd;
    [SerializeField]
    private float timeScale;

    private void OnEnable()
    {
        sprite.transform.localScale = scaleStart;
        sprite.SetAlpha(0);
        sprite.transform.DOScale(scaleEnd, timeScale);
        // Fade completes at the halfway point of the scale so the wave is fully visible while it
        // grows.
        sprite.DOFade(1.0f, timeScale / 2.0f);
    }

    private void OnDisable()
    {
        // Resetting on disable, with its tweens stopped, means a pooled wave never shows at its
        // final size.
        sprite.transform.DOKill();
        sprite.DOKill();
        sprite.transform.localScale = scaleStart;
        sprite.SetAlpha(0);
    }
}
