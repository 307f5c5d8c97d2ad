/*
 * Places the object each frame on a closed-form ballistic arc from beginPosition, using total
 * elapsed time, and turns it to face its current velocity. It spawns one ground-level effect when
 * it first reaches y ≤ 0 and destroys itself below y = -10.
 */
using UnityEngine;

public class enemyBulletParabolaLogic001 : MonoBehaviour {

    public Vector3 beginPosition;
    public float speedX;
    public float speedY;
    public float speedZ;

    public float accOfGravity;

    private float timeCount;

    private bool isAlreadyCreateBigBang;


	// Use this for initialization
	void Start () {
        timeCount = 0;
        isAlreadyCreateBigBang = false;
	}
	
	// Update is called once per frame
	void Update () {

        timeCount += Time.deltaTime;

        float tempPositionX = speedX * timeCount;
        // Uses y = vy·t − g·t²/2. For example, with vy = 10 and g = 20 the bullet peaks at t = 0.5
        // with y = 2.5 and returns to 0 at t = 1.
        float tempPositionY = speedY * timeCount - 0.5f * accOfGravity * timeCount * timeCount;
        float tempPositionZ = speedZ * timeCount;

        this.transform.position = beginPosition + new Vector3(tempPositionX,tempPositionY,tempPositionZ);

        //改变一下eurlaAngle 使之符合当前运动状态

        Vector3 tempEurlaAngle = DalmebexMathTools.Static.getEurlaAngleWithSpeed(speedX, speedY - accOfGravity * timeCount, speedZ);
        // The vertical velocity passed here, speedY − g·t, is the time derivative of the height
        // formula, so the heading follows the arc's tangent.
        this.transform.eulerAngles = tempEurlaAngle;

        // The flag limits the effect to one spawn while the object keeps falling from 0 to -10.
        if (this.transform.position.y <= 0 && !isAlreadyCreateBigBang)
        {
            isAlreadyCreateBigBang = true;
            GameEffectCreator.Static.toCreateEffectBigBang(new Vector3(this.transform.position.x,0,this.transform.position.z));
        }

        if (this.transform.position.y < -10)
        {
            Destroy(this.gameObject);
        }
	}
}
