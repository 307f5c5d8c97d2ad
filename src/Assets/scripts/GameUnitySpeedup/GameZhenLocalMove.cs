/*
 * Lets the player drag a hero portrait on the formation panel and, on release, put it into the
 * nearest of three slots, swap it with the hero already there, or take it out of the team. The
 * hero id is parsed from the object name after "hero". Slot state lives in two places that must
 * stay in step: each portrait's _localId and each slot's _heroId. GameZhenxingPanel is told only
 * when the set of heroes in the team changes, not when a hero only moves between slots.
 */
using UnityEngine;

//阵型界面可拖动的英雄头像 (_HeroWidget 下的 hero<id>)
//拖到阵位上松手即上阵 与阵位上原有的英雄交换 拖出阵位即下阵
public class GameZhenLocalMove : MonoBehaviour {
	public int _localId;//所在阵位 1中 2左 3右 0未上阵
	public float dropDistance = 80.0f;//松手时离阵位多近算放入

	private Vector3 outPosition = new Vector3(500,0,0);//未上阵英雄的位置 同GameZhenxingPanel.GetUpZhen
	private Vector3 pressPosition;
	private bool isDraging = false;

	void OnPress(bool isPressed){
		if(isPressed){
			//未解锁的英雄不能上阵
			if(!userDateManger.Static.getHeroHaslockByID(getHeroId())){
				return;
			}
			isDraging = true;
			pressPosition = transform.localPosition;
		}else if(isDraging){
			isDraging = false;
			toDropLocal();
		}
	}

	void OnDrag(Vector2 delta){
		if(!isDraging){
			return;
		}
		transform.localPosition += new Vector3(delta.x,delta.y,0);
	}

	private int getHeroId(){
		return int.Parse(gameObject.name.Substring("hero".Length));
	}

	private GameZhenLocalPos getLocalPos(int localId){
		return transform.parent.Find("LocalPos"+localId).GetComponent<GameZhenLocalPos>();
	}

	//离松手位置最近的阵位 没有则为0
	private int getNearestLocalId(){
		int nearestId = 0;
		// Starting at dropDistance rules out any slot farther away than that, and because of <= a
		// tie goes to the higher slot number.
		float nearestDis = dropDistance;
		for(int i=1;i<=3;i++){
			Vector3 localPos = getLocalPos(i).transform.localPosition;
			float dis = Vector2.Distance(new Vector2(localPos.x,localPos.y),new Vector2(transform.localPosition.x,transform.localPosition.y));
			if(dis<=nearestDis){
				nearestDis = dis;
				nearestId = i;
			}
		}
		return nearestId;
	}

	private void toDropLocal(){
		int heroId = getHeroId();
		int targetId = getNearestLocalId();

		if(targetId==0){
			if(_localId!=0){
				//拖出阵位 下阵
				getLocalPos(_localId)._heroId = 0;
				_localId = 0;
				transform.localPosition = outPosition;
				GameZhenxingPanel.Static.UpDataState(0,heroId);
			}else{
				transform.localPosition = pressPosition;
			}
			return;
		}

		GameZhenLocalPos targetPos = getLocalPos(targetId);
		if(targetId==_localId){
			transform.localPosition = targetPos.transform.localPosition;
			return;
		}

		//阵位上原有的英雄 有原阵位则交换 否则下阵
		int otherId = targetPos._heroId;
		if(otherId!=0){
			GameZhenLocalMove other = transform.parent.Find("hero"+otherId).GetComponent<GameZhenLocalMove>();
			if(_localId!=0){
				GameZhenLocalPos oldPos = getLocalPos(_localId);
				oldPos._heroId = otherId;
				other._localId = _localId;
				other.transform.localPosition = oldPos.transform.localPosition;
			}else{
				other._localId = 0;
				other.transform.localPosition = outPosition;
			}
		}else if(_localId!=0){
			getLocalPos(_localId)._heroId = 0;
		}

		// A move between slots leaves both ids at 0, so the panel is not told. A hero coming from
		// outside joins and any hero it displaces leaves: dropping hero 3 on a slot holding hero 5
		// gives UpDataState(3,5).
		int addId = 0;
		int removeId = 0;
		if(_localId==0){
			addId = heroId;
			removeId = otherId;
		}

		targetPos._heroId = heroId;
		_localId = targetId;
		transform.localPosition = targetPos.transform.localPosition;

		if(addId!=0||removeId!=0){
			GameZhenxingPanel.Static.UpDataState(addId,removeId);
		}
	}
}
