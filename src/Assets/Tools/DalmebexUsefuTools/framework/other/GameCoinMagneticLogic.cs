/*
 * While the game is playing, collects pickups each frame from a sphere around an offset point from
 * this object. A pickup whose centre lies within 0.3 units of that point is credited as coins or
 * strength stones and announced. It is then put to sleep and deactivated.
 */
using UnityEngine;

public class GameCoinMagneticLogic : MonoBehaviour{

	public LayerMask		coinLayer;
	public Vector3			m_offsetPosition;
	public float			m_radius;
	public float			m_force;

	private float followNeedTime;



	public ParticleSystem	coinParticleSystem;
	public ParticleSystem	strengthStoneParticleSystem;

	void Start () {


		followNeedTime = 0.3f;

	
	}
	
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying())
		{
			return;
		}



		// Only colliders on coinLayer inside m_radius are considered; objects without a Rigidbody
		// are skipped.
		Collider[] colliders = Physics.OverlapSphere(transform.position + m_offsetPosition,m_radius,coinLayer);
		
		foreach(var col in colliders)
		{
			Rigidbody rb = col.gameObject.GetComponent<Rigidbody>();

			if(rb == null)
			{
				continue;
			}
			
			// The 0.3 distance is measured to the same offset point as the sphere, so a pickup
			// inside the radius but farther than 0.3 stays until it comes closer.
			if(Vector3.Distance(col.gameObject.transform.position,transform.position + m_offsetPosition) < 0.3f)
			{
				//增加钱币
				//获取钱币逻辑脚本
				//显示滚动文字
				float oldGold = PlayerInformationManager.Static.getGameCoin();


				GameGoldLogic goldLogic = col.gameObject.GetComponent<GameGoldLogic>();


				if(goldLogic.getOwnType() == GameGoldLogic.TYPE_COIN)
				{
					PlayerInformationManager.Static.setGameCoin( oldGold + goldLogic.getValue());
					
					GetInfoManagerTypeB.Static.toAddInfo(2,"+" + GameValueTools.Static.getCoinLabelString(goldLogic.getValue()));
											
					gameCoin.Static.toAddCoin(PlayerInformationManager.Static.getGameCoin());


					if(coinParticleSystem != null && !coinParticleSystem.isPlaying)
					{
						coinParticleSystem.Play();
					}

				}
				else if(goldLogic.getOwnType() == GameGoldLogic.TYPE_STRENGTH_STONE)
				{

					GetInfoManagerTypeB.Static.toAddInfo(3,"+" + GameValueTools.Static.getCoinLabelString(goldLogic.getValue()));

					DalmebexGameSaveManager.Static.setTotalStrengthenStone(DalmebexGameSaveManager.Static.getTotalStrengthenStone() + goldLogic.getValue());

					if(strengthStoneParticleSystem != null && !strengthStoneParticleSystem.isPlaying)
					{
						strengthStoneParticleSystem.Play();
					}

				}

				// Deactivating the object removes its collider from later OverlapSphere results,
				// so each pickup is credited once.
				rb.Sleep();
				
				col.gameObject.SetActive(false);
			}

		}	

	}

	
}
