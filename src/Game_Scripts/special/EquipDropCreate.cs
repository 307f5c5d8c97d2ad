/*
 * Spawner that sets Static in Start and instantiates equipment drop and card prefabs under its own
 * transform. Each card gets an icon loaded from Resources under "equipIcon/" by name.
 */
using UnityEngine;

public class EquipDropCreate : MonoBehaviour {
	public static EquipDropCreate Static;
	public GameObject equipDrop_Mould;
	
	public GameObject equipCard_Mould;
	
	public Texture textureA; 
	
	
	// Use this for initialization
	void Start () {
		Static = this;
		
	}
	
	public void toCreateEquipDrop(Vector3 position){
		GameObject enemy = GameObject.Instantiate(equipDrop_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
	}
	
	public void toCreateEquipCard(Vector3 position, string texName){
		GameObject enemy = GameObject.Instantiate(equipCard_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		
		Texture t = Resources.Load("equipIcon/"+texName,typeof(Texture)) as Texture;
		if(t == null){
			// A missing icon is only logged; the null texture is still assigned.
			Debug.LogError("equip name not found ! " + texName);
		}
		// Reading material gives this card its own material copy, so the icon does not change
		// other cards.
		enemy.transform.GetChild(0).GetComponent<Renderer>().material.SetTexture("_MainTex", t );
	}
}
