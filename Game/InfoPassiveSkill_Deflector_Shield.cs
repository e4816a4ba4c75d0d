/*
 * An empty Unity component: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class InfoPassiveSkill_Deflector_Shield : MonoBehaviour
{
    #region Start úҹ Update

    public InfoPassiveSkill_Deflector_Shield()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    #endregion
}
