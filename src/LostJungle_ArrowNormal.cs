/*
 * Plain arrow: after the shared release steps it launches along the arc CalculateV computes toward
 * the stored target.
 */
using UnityEngine;

// 普通弓，弓箭为普通的箭矢.
public class LostJungle_ArrowNormal : LostJungle_Arrow
{
	public override void Shoot()
	{
		base.Shoot ();

        // 计算速度.
        Vector3 v0 = CalculateV(m_target, gameObject.transform.position, m_arrowSpeed);
        // 开启箭的刚体.
        m_rigidbody.isKinematic = false;
        // 添加速度. 设置射箭.
        m_rigidbody.velocity = v0;
	}
}
