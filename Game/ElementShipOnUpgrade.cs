using UnityEngine;

/// <summary>
/// Empty; it only serves as a component on upgrade-screen objects.
/// </summary>
public class ElementShipOnUpgrade : MonoBehaviour
{
    #region MonoBehaviour CALLBACKS
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
    #endregion
}
