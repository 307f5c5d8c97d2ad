/*
 * Flies a spinning object along dir at moveSpeed per second and deactivates it once its z passes
 * the limit from PlayerBulletCreator, or after six seconds of play.
 */
using UnityEngine;

public class pkhero01SpBulletLogic : MonoBehaviour
{

	public Vector3 dir ;
	public float moveSpeed ;
	public float rotateSpeed; //旋转速度
	private float timeCount ;

	// Use this for initialization
	void Start ()
	{
		timeCount = 0 ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!GameStateManager.Static.getIsGamePlaying ())
		{
			return ;
		}
		timeCount += Time.deltaTime ;
		this.transform.position += dir * Time.deltaTime * moveSpeed;
		this.transform.Rotate (new Vector3(0 , 0 , rotateSpeed * Time.deltaTime));
		
		if (this.transform.position.z > PlayerBulletCreator.Static.getPlayerBulletMaxEffectLength ())
		{
			// timeCount is cleared before deactivating because Start runs only once, so a
			// reactivated object would otherwise keep the old count.
			timeCount = 0 ;
			this.gameObject.SetActive(false);
			return ;
		}


		if (timeCount > 6f)
		{
			timeCount = 0;
			this.gameObject.SetActive(false);
			return ;
		}
	}
}
