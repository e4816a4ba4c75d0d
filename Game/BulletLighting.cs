/*
 * Draws one animated line-renderer beam from this object to a target point and scrolls its
 * texture. SetPow sets the width and texture tiling, SetTarget or NoTarget moves the end point,
 * and UpdateLaser, called each frame by its owner, writes both line positions and advances the
 * scroll.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class BulletLighting : MonoBehaviour
{
    [SerializeField] Vector3 posTarget = Vector3.zero;

    public float beamScale;
    public float MaxBeamLength;
    public float UVTime;

    public float wPow;
    public float wNormal;

    public float offsetX = 0;


    private float animateUVTime;

    private LineRenderer lineRenderer;
    private float initialBeamOffset;
    private float propMult;


    private bool isActive = false;

    private void Awake()
    {
        if (lineRenderer == null)
        {
            InitLine();
        }
    }
    public void SetTarget(Vector3 target)
    {
        posTarget.x = target.x;
        posTarget.y = target.y;

    }
    public void NoTarget()
    {
        // With no hit the beam ends straight above at the fixed height, shifted sideways by
        // offsetX so angled beams keep their slant.
        posTarget.x = this.transform.position.x + offsetX;
        posTarget.y = 7;
    }
    void InitLine()
    {
        lineRenderer = GetComponent<LineRenderer>();
        // A random start offset between 0 and 5 keeps several beams from scrolling in step.
        initialBeamOffset = Random.Range(0f, 5f);
        lineRenderer.material.SetTextureScale("_MainTex", new Vector2(propMult, 1));

        propMult = MaxBeamLength * (beamScale / 10);

        posTarget.y = 7;
    }
    public void SetPow(bool isPow)
    {
        if (lineRenderer == null)
        {
            InitLine();
        }

        if (isPow)
        {
            lineRenderer.widthMultiplier = wPow;
            beamScale = 0.25f;
            // Tiling is MaxBeamLength times beamScale/10; with MaxBeamLength 20 it is 0.5 when
            // powered and 0.3 when normal.
            propMult = MaxBeamLength * (beamScale / 10);
            lineRenderer.material.SetTextureScale("_MainTex", new Vector2(propMult, 1));
        }
        else
        {
            lineRenderer.widthMultiplier = wNormal;
            beamScale = 0.15f;
            propMult = MaxBeamLength * (beamScale / 10);
            lineRenderer.material.SetTextureScale("_MainTex", new Vector2(propMult, 1));
        }
    }

    public void SetActive(bool _isActive)
    {
        if (isActive != _isActive)
        {
            isActive = _isActive;
            gameObject.SetActive(_isActive);
        }
    }
    public void UpdateLaser()
    {

        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, posTarget);

        // The timer wraps after one second, so the offset runs from initialBeamOffset to
        // initialBeamOffset plus UVTime, then jumps back.
        animateUVTime += Time.deltaTime ;
        if (animateUVTime > 1)
        {
            animateUVTime = 0;
        }

        lineRenderer.material.SetTextureOffset("_MainTex", new Vector2((animateUVTime * UVTime) + initialBeamOffset, 0));
    }
}
