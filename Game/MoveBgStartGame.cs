/*
 * Scrolls this object down at speed units per second on each UpdateMove call.
 */
using UnityEngine;
using UnityEngine.Events;

public class MoveBgStartGame : MonoBehaviour
{
	[SerializeField]
	private float speed;

	public void UpdateMove()
	{
		base.transform.Translate(Vector3.down * this.speed * Time.deltaTime);
	}
}
