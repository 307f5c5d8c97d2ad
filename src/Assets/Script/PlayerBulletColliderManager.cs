/*
 * Resolves bullet hits. Enemy bullets only play an effect. Player bullets pass their power and
 * hero id to the target through SendMessage, and boss hits also show a normal or critical damage
 * label. Every handler decrements the bullet's hitCount and deactivates the bullet once it reaches
 * zero or less.
 */
using UnityEngine;

public class PlayerBulletColliderManager : MonoBehaviour 
{
	//静态对象
	public static PlayerBulletColliderManager Static;
	// Use this for initialization
	void Start () 
	{
		Static = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void toHandleEnemyBulletCollider(Collider collider)
	{
		EnemyBulletInfo info=collider.gameObject.GetComponent<EnemyBulletInfo>();
		if (info.specialEffect != null) 
		{
			GameEffectCreator.Static.toCreateSpecialEffect(info.specialEffect,collider.gameObject.transform.position);
		}
		// A bullet with hitCount 3 survives two hits and is disabled on the third.
		info.hitCount--;
		if (info.hitCount<=0) 
		{
			collider.gameObject.SetActive(false);
			//命中的时候有特殊效果
		}
	}

	public void toHandleCollider(Collider collider,GameObject obj)
	{
		PlayerBulletInfo info=collider.gameObject.GetComponent<PlayerBulletInfo>();

		
		//注意,在这里奥执行掉血逻辑的时候,HurtManager就显示对应的伤害值.因此区分不同的玩家就是影响那里的计算和显示.
		//持有对象,执行这个对象的掉血方法
		obj.SendMessage("toHurt",info.power);
		// Sent after toHurt, so the target receives the damage before the hero id.
		obj.SendMessage("setHeroId",info.heroId);
		if (info.specialEffect != null) 
		{
			BoxCollider boxCollider=collider.gameObject.GetComponent<BoxCollider>();
			// The effect is raised to the centre height of the bullet's BoxCollider, which means
			// the bullet needs a BoxCollider.
			GameEffectCreator.Static.toCreateSpecialEffect(info.specialEffect,collider.gameObject.transform.position+new Vector3(0,boxCollider.center.y,0));
		}
		info.hitCount--;
		if (info.hitCount<=0) 
		{
			collider.gameObject.SetActive(false);
			//命中的时候有特殊效果
		}
	}
	public void toHandleBossCollider(Collider collider,GameObject obj)
	{
		PlayerBulletInfo info=collider.gameObject.GetComponent<PlayerBulletInfo>();
		obj.SendMessage("toHurt",info.power);
		obj.SendMessage("setHeroId",info.heroId);
		if (info.specialEffect != null) 
		{
			BoxCollider boxCollider=collider.gameObject.GetComponent<BoxCollider>();
			GameEffectCreator.Static.toCreateSpecialEffect(info.specialEffect,collider.gameObject.transform.position+new Vector3(0,boxCollider.center.y,0));
		}

		if (info.power<0) 
		{
			Debug.LogError("infoPower :" + info.power);
		}

		//在这里要对敌机的伤害进行测算,如果要进入暴击状态呢?
		if (info.isCrit) 
		{
			//额外产生显示语句
			critHurtLabelManager.Static.toShowBossCritHurtLabel(obj.transform.position,info.power);
		}
		else
		{
			normalHurtLabelManager.Static.toShowBossNormalHurtLabel(obj.transform.position,info.power);
		}

		info.hitCount--;
		if (info.hitCount<=0) 
		{
			collider.gameObject.SetActive(false);
			//命中的时候有特殊效果
		}
	}
}
