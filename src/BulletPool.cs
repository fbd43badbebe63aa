/*
 * A bullet is free while inactive, so callers hand one back by deactivating it; destroyed entries
 * stay in the list and are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

//箭的对象池: 一次生成全部, 取出一个未激活的并激活
public class BulletPool
{
	private List<GameObject> bullets = new List<GameObject>();
	private GameObject template;

	public BulletPool(int count, GameObject template)
	{
		this.template = template;
		for (int i = 0; i < count; i++)
		{
			GameObject bullet = Object.Instantiate(template);
			bullet.SetActive(false);
			bullets.Add(bullet);
		}
	}

	public GameObject GetPoolBullet()
	{
		foreach (GameObject bullet in bullets)
		{
			if (bullet != null && !bullet.activeSelf)
			{
				bullet.SetActive(true);
				return bullet;
			}
		}
		// When no copy is free a new one is added; it keeps the template's active state instead of
		// being activated.
		GameObject newBullet = Object.Instantiate(template);
		bullets.Add(newBullet);
		return newBullet;
	}
}
