// Stand-in for Uni Bullet Hell (UbhShotCtrl): the controller of a shot, holding the axis its bullets move on.
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
    public UbhUtil.AXIS m_axisMove = UbhUtil.AXIS.X_AND_Y;
}
