using ComponentExtentions;
using UnityEngine;



/// <summary>
/// Turns the spinner in steps of 36° every 0.1 s, which is ten steps per turn.
/// </summary>
public class RotationLoading : MonoBehaviour
{
    private float tmpTime = 0;
    float angleCurrent = 0;
    float timeRoation = 0.1f;
    float angel = 36F;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        tmpTime += Time.deltaTime;
        if (tmpTime >= timeRoation)
        {
            angleCurrent -= angel;

            transform.SetEulerAnglesZ(angleCurrent);
            // -360 is reached exactly because 36 is a whole number, so the float comparison holds.
            if (angleCurrent == -360)
            {
                angleCurrent = 0;
            }
            tmpTime = 0;
        }
    }
}
