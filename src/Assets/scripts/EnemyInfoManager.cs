/*
 * Scans the direct children of GameEnemyCreate.Static for active enemies whose z lies strictly
 * between a given z and the player bullets' maximum reach. It answers aiming questions from that
 * scan: whether any enemy is in range, and the aim point on the nearest one. Every query scans all
 * the children again; nothing is cached between calls.
 */
using UnityEngine;

//敌人信息管理:给英雄提供锁敌目标和射程判断,给死亡的敌人提供下沉速度
//活着的敌人都是GameEnemyCreate的直接子物体(死亡的敌人会把parent置空)
public class EnemyInfoManager : MonoBehaviour
{
	public static EnemyInfoManager Static;

	//敌人尸体下沉的速度(每秒下沉自身高度的倍数)
	private float disappearMoveSpeed = 0.5f;
	//瞄准点在敌人身上的高度(乘以敌人的缩放)
	private float enemyTargetHeight = 0.5f;
	//没有敌人时,瞄准正前方的距离
	private float noEnemyTargetLength = 20f;

	void Awake()
	{
		Static = this;
	}

	public float getDisappearMoveSpeed()
	{
		return disappearMoveSpeed;
	}

	//在positionZ前方,子弹有效距离之内,是否有敌人
	public bool getIsHaveEnemyInAttackScope(float positionZ)
	{
		// Before the enemy creator exists, there is no enemy in range.
		if(GameEnemyCreate.Static == null)return false;
		Transform enemyParent = GameEnemyCreate.Static.transform;
		for(int i = 0; i < enemyParent.childCount; i ++)
		{
			if(judgeIsInAttackScope(enemyParent.GetChild(i), positionZ))
			{
				return true;
			}
		}
		return false;
	}

	public bool isHaveEnemyTarget(Vector3 position)
	{
		return getNearestEnemy(position) != null;
	}

	//射程内离position最近的敌人的瞄准点,没有敌人时返回正前方的点
	public Vector3 getEnemyTarget(Vector3 position)
	{
		Transform enemy = getNearestEnemy(position);
		if(enemy == null)
		{
			// Fallback aim point: from (1,0,2) it gives (1,0.5,22).
			return position + new Vector3(0f, enemyTargetHeight, noEnemyTargetLength);
		}
		// Scales the height with the enemy, so an enemy with lossyScale.y 2 is aimed 1 unit above
		// its pivot.
		return enemy.position + new Vector3(0f, enemyTargetHeight * enemy.lossyScale.y, 0f);
	}

	private Transform getNearestEnemy(Vector3 position)
	{
		if(GameEnemyCreate.Static == null)return null;
		Transform enemyParent = GameEnemyCreate.Static.transform;
		Transform nearest = null;
		// The starting 0 is never compared, because the first enemy in range always becomes
		// nearest.
		float minDistance = 0f;
		for(int i = 0; i < enemyParent.childCount; i ++)
		{
			Transform enemy = enemyParent.GetChild(i);
			if(!judgeIsInAttackScope(enemy, position.z))continue;
			float distance = Vector3.Distance(enemy.position, position);
			if(nearest == null || distance < minDistance)
			{
				nearest = enemy;
				minDistance = distance;
			}
		}
		return nearest;
	}

	private bool judgeIsInAttackScope(Transform enemy, float positionZ)
	{
		// Inactive children are skipped, as though they were not there.
		if(!enemy.gameObject.activeSelf)return false;
		float enemyZ = enemy.position.z;
		// Compares against the bullets' reach as an absolute z. Requires
		// PlayerBulletCreator.Static to be set before any scan reaches an active enemy.
		return enemyZ > positionZ && enemyZ < PlayerBulletCreator.Static.getPlayerBulletMaxEffectLength();
	}
}
