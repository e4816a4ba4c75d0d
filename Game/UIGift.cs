/*
 * Holds the icon image and quantity text for one gift display.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGift : MonoBehaviour
{
	public Image imgIcon;

	public Text txtQuantity;
}
