/*
 * Closed-form formulas for motion under constant acceleration. The last two go together: get acc
 * from the reach and the period, then feed it to getBeginSpeed.
 */
using UnityEngine;

//抛物线计算工具
//沿一个方向匀减速: s(t) = beginSpeed * t - 0.5 * acc * t * t
public class DalmebexParabolaTools
{
	public static DalmebexParabolaTools Static = new DalmebexParabolaTools();

	//初速度(speedX,speedY,speedZ),重力加速度acc,经过time后相对出发点的位置
	public Vector3 getPosition(float speedX, float speedY, float speedZ, float acc, float time)
	{
		return new Vector3(speedX * time, speedY * time - 0.5f * acc * time * time, speedZ * time);
	}

	//探出与收回:用一个周期time,在半个周期时到达最远距离length,周期结束时回到出发点,所需的加速度
	public float getAccWithLengthAndTime(float length, float time)
	{
		// With length 2 and time 1, acc is 16 and the start speed is 8; at t 0.5 the position is 4
		// − 2 = 2, and at t 1 it is 8 − 8 = 0.
		return 8f * length / (time * time);
	}

	//加速度acc下,一个周期time后回到出发点所需的初速度
	public float getBeginSpeed(float acc, float time)
	{
		return acc * time * 0.5f;
	}
}
