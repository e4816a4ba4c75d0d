/*
 * Bullet controller that holds several shot patterns, called waves. It initializes them together
 * and fires them either all at once or one at a time by index. It can also reset wave 0's bullet
 * count from a per-wave table.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiBulletController : BaseBulletController {
	public List<UbhBaseShot> listWave;
	/// <summary>
	/// Cached by InitBullet; until then it is 0 and Shoot() fires nothing.
	/// </summary>
	protected int countWave;

	[SerializeField]
	private int[] bulletNumberWave;

    public override void InitBullet(UnityEngine.Object character, bool isLobby = false)
    {
		countWave = listWave.Count;
		for(int i=0;i<countWave;i++)
		{
			// Null entries are skipped here and in Shoot().
			if (listWave[i] != null)
			{
				listWave[i].Init(character,isLobby);
			}
		}
	}

	public override void Shoot()
	{
		for(int i=0;i< countWave; i++)
		{
			if (listWave[i] != null)
			{
				listWave[i].Shot();
			}
		}
	}

	public override void Shoot(int index)
	{
		// No null or range check here, so index must name an existing, non-null wave.
		listWave[index].Shot();
	}

	public void SetNumberBullet(int wave)
	{
		listWave[0].m_bulletNum = bulletNumberWave[wave];
	}
}
