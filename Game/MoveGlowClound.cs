/*
 * Each frame, unless the map has stopped the background, scrolls every listed cloud down and wraps
 * any that passes the bottom back to the top.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveGlowClound : MonoBehaviour
{
	[SerializeField]
	private float speed;

	[SerializeField]
	private List<Transform> listGlowClound;

	/// <summary>
	/// Wrap points sit at ±35.28 local y, so each cloud loops over 70.56 units; the reset also puts
	/// x and z at 0.
	/// </summary>
	private float posBottomY = -35.28f;

	private Vector3 v3Start = new Vector3(0f, 35.28f, 0f);

	private void Update()
	{
		if (Singleton<GameController>.Instance.mapController.isStopBG)
		{
			return;
		}
		for (int i = 0; i < this.listGlowClound.Count; i++)
		{
			this.listGlowClound[i].Translate(Vector3.down * this.speed * Time.deltaTime);
			if (this.listGlowClound[i].localPosition.y <= this.posBottomY)
			{
				this.listGlowClound[i].localPosition = this.v3Start;
			}
		}
	}
}
