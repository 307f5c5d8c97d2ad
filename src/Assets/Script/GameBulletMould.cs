/*
 * Keeps, for seven bullet kinds, a pool of four inactive clones of a creator prefab, each parented
 * under this object, and hands them out in rotation. Each get method reads the list that its
 * toInit method fills, so the init call has to come first. A get method does not activate the
 * clone or check whether it is still in use, so a fifth request returns the first clone handed out
 * again. Static is assigned in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBulletMould : MonoBehaviour 
{
	//静态
	public static GameBulletMould Static;

	public List<GameObject> sx_List;
	/// <summary>
	/// The cursor of the rotation; it holds the position of the clone handed out last.
	/// </summary>
	public int sx_index;

	public List<GameObject> czxl_List;
	public int czxl_index;
	
	public List<GameObject> gz_List;
	public int gz_index;

	public List<GameObject> tt_List;
	public int tt_index;

	public List<GameObject> zx_List;
	public int zx_index;

	public List<GameObject> pwxA_List;
	public int pwxA_index;

	public List<GameObject> pwxB_List;
	public int pwxB_index;

	void Start () 
	{
		Static = this;
	}


	public void toInitSx(GameObject enemySxBulletCreaterMould)
	{
		// Assigns a fresh list of four new clones; clones made by an earlier call stay as children
		// of this object.
		sx_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemySxBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			sx_List.Add(temp);
			// Clones start inactive, so the caller has to activate the one it receives.
			temp.SetActive(false);
		}
	}
	public GameObject getSxObject()
	{
		// The index is incremented before it is read: starting from 0, calls return elements 1, 2,
		// 3, 0, 1, and so on.
		sx_index ++;
		if (sx_index >= sx_List.Count) {
			sx_index=0;
		}
		return sx_List[sx_index];
	}

	 

	public void toInitCzxl(GameObject enemyCzxlBulletCreaterMould)
	{
		czxl_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyCzxlBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			czxl_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getCzxlObject()
	{
		// Uses the same rotation as getSxObject, over czxl_List.
		czxl_index ++;
		if (czxl_index >= czxl_List.Count) {
			czxl_index=0;
		}
		return czxl_List[czxl_index];
	}

	
	
	
	public void toInitGz(GameObject enemyGzBulletCreaterMould)
	{
		gz_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyGzBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			gz_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getGzObject()
	{
		// Uses the same rotation as getSxObject, over gz_List.
		gz_index ++;
		if (gz_index >= gz_List.Count) {
			gz_index=0;
		}
		return gz_List[gz_index];
	}




	public void toInitTt(GameObject enemyTtBulletCreaterMould)
	{
		tt_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyTtBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			tt_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getTtObject()
	{
		// Uses the same rotation as getSxObject, over tt_List.
		tt_index ++;
		if (tt_index >= tt_List.Count) {
			tt_index=0;
		}
		return tt_List[tt_index];
	}

	
	
	
	public void toInitZx(GameObject enemyZxBulletCreaterMould)
	{
		zx_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyZxBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			zx_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getZxObject()
	{
		// Uses the same rotation as getSxObject, over zx_List.
		zx_index ++;
		if (zx_index >= zx_List.Count) {
			zx_index=0;
		}
		return zx_List[zx_index];
	}








	public void toInitPwxA(GameObject enemyPwxABulletCreaterMould)
	{
		pwxA_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyPwxABulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			pwxA_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getPwxAObject()
	{
		// Uses the same rotation as getSxObject, over pwxA_List.
		pwxA_index ++;
		if (pwxA_index >= pwxA_List.Count) {
			pwxA_index=0;
		}
		return pwxA_List[pwxA_index];
	}


	
	public void toInitPwxB(GameObject enemyPwxBBulletCreaterMould)
	{
		pwxB_List = new List<GameObject>();
		for(int i=0;i<4;i++)
		{
			GameObject temp=(GameObject)GameObject.Instantiate(enemyPwxBBulletCreaterMould);
			temp.transform.parent=gameObject.transform;
			pwxB_List.Add(temp);
			temp.SetActive(false);
		}
	}
	public GameObject getPwxBObject()
	{
		// Uses the same rotation as getSxObject, over pwxB_List.
		pwxB_index ++;
		if (pwxB_index >= pwxB_List.Count) {
			pwxB_index=0;
		}
		return pwxB_List[pwxB_index];
	}
	
}
