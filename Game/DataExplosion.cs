using System.Collections;
using UnityEngine;

/// <summary>
/// A boss's (or a boss part's) death explosion: hidden while it fights, shown where it dies, then
/// gone when it has played.
/// </summary>
public class DataExplosion : MonoBehaviour
{
    public GameObject objExploDie;
    public float timeExplosion = 2f;

    public void Init()
    {
        if (objExploDie != null)
        {
            objExploDie.SetActive(false);
        }
    }

    public void ActiveExplosion()
    {
        if (objExploDie == null) return;
        objExploDie.SetActive(true);
        StartCoroutine(HideExplosion());
    }

    private IEnumerator HideExplosion()
    {
        yield return new WaitForSeconds(timeExplosion);
        objExploDie.SetActive(false);
    }
}
