/*
 * Keeps a pool of 20 damage labels as children and reuses them round-robin for boss arrow damage.
 * Each shown label is placed at the hit point with a random sideways jitter. A rising stack offset
 * cycles through 11 steps so labels that come close together don't overlap.
 */
using UnityEngine;

public class normalHurtLabelManager : MonoBehaviour {
	public const int TOTAL_SIZE = 20;
	public static normalHurtLabelManager Static;
	public GameObject normalHurtLabel_Mould;
	int createIndex;
	
	int totalSize;

	float timeCount;

	private bool isCanShow;

	int offsetIndexY;

	// Use this for initialization
	void Start () {
		Static = this;
		createIndex = 0;
		initSize(TOTAL_SIZE);
	}

	void Update()
	{
		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		timeCount += Time.deltaTime;

	}

	void initSize(int total)
	{
		for(int i=0;i<total;i++) {
			GameObject ao = (GameObject)GameObject.Instantiate(normalHurtLabel_Mould);
			ao.transform.parent = gameObject.transform;
		}
		// The pool size is read back from the child count, so any children already under this
		// object join the rotation.
		totalSize = gameObject.transform.childCount;
	}

	public void toShowBossNormalHurtLabel(Vector3 point,float value)
	{
		//单独处理boss的箭矢伤害
		if(!isCanShow)
		{
			// The flag starts false, so the first call only sets it and shows nothing. No code
			// here sets it back to false, so later calls all show a label.
			isCanShow = !isCanShow;
			//过滤掉一个
			return;
		}

		// The index wraps to 0 after the last child, so the oldest label is reused even if it is
		// still showing.
		if(createIndex >= totalSize) {
			createIndex = 0;
		}
		GameObject ao = gameObject.transform.GetChild(createIndex).gameObject;
		ao.SetActive(true);
		point.x += Random.Range(-1f, 1f);

		point.z += offsetIndexY * - (0.06f);
		// Height and depth come from the stack step, not from the hit point. Example: at step 10,
		// y is 6.5 and z is moved back by 0.6.
		point.y = 6f + offsetIndexY * 0.05f;

		offsetIndexY++;
		// The step runs 0 through 10 and then starts again at 0.
		if(offsetIndexY > 10) {
			offsetIndexY = 0;
		}
		ao.transform.position = DalmebexCurvedWorldTools.Static.getOffsetVector3(point);
		// The label is activated before the message is sent, so toAppear runs on an active object.
		ao.SendMessage("toAppear",value);
		createIndex ++;
	}
}
