using UnityEngine;

//阵型界面的阵位 (_HeroWidget 下的 LocalPos1中 LocalPos2左 LocalPos3右)
public class GameZhenLocalPos : MonoBehaviour {
	public int _heroId;//阵位上的英雄 0为空
}
