/*
 * Shows a boss warning that shakes the camera on start and then about every 0.4 seconds. After
 * 3.25 seconds it hides itself and stops the special sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarningBoss : MonoBehaviour
{
    float time;
    EventShakingCamera eventShakingCamera;
    float maxTime = 0.4f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DisableWaring());

        eventShakingCamera = new EventShakingCamera();
        EventManager.Instance.Raise(eventShakingCamera);
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(time > maxTime)
        {
            time = 0;
            // Over the 3.25 seconds this fires about eight more times after the first shake.
            EventManager.Instance.Raise(eventShakingCamera);
        }
    }

    IEnumerator DisableWaring()
    {
        yield return new WaitForSeconds(3.25f);

        this.gameObject.SetActive(false);

        SoundManager.Instance.StopSpecialSound();
    }
}
