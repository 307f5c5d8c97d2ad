using UnityEngine;

public class enemyBulletThorn001Logic : MonoBehaviour {

    private float timeCount;

	// Use this for initialization
	void Start () {

        timeCount = 0;
        	
	}
	
	// Update is called once per frame
	void Update () {

        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        // Lives one second of play time; paused time is not counted.
        timeCount += Time.deltaTime;

        if (timeCount > 1)
        {
            Destroy(this.gameObject);
        }
	}
}
