/*
 * Moves a player bullet along a parabola given by DalmebexParabolaTools while play runs, carrying
 * its start point along with the scrolling map.
 */
using UnityEngine;

public class playerBulletParabolaLogic : MonoBehaviour
{
    public Vector3 beginPosition;
    public float timeCount = 0;//当前运动时间计数器

    public float speedX = 0.1f; //x方向上的速度
    public float speedY = 1;    //y方向上的速度
    public float speedZ = 5;    //z方向上的速度

    public float accOfGravity;

    // Use this for initialization
    void Start()
    {
        timeCount = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        // Shifts the start point back by the map's travel this frame; for example, a speed of 2
        // over 0.5 s moves it −1 in z.
        float disZ = -Time.deltaTime * MapMoveManager.Static.getMapMoveSpeed();
        beginPosition += new Vector3(0, 0, disZ);

        timeCount += Time.deltaTime;

        this.transform.position = beginPosition +  DalmebexParabolaTools.Static.getPosition(speedX,speedY,speedZ,accOfGravity,timeCount);

        // Deactivates the bullet past 30 units from the origin and clears timeCount for pool
        // reuse; beginPosition is left unchanged here.
        if (Vector3.Distance(this.transform.position, Vector3.zero) > 30)
        {
            timeCount = 0;
            this.transform.gameObject.SetActive(false);
        }

    }
}
