/*
 * Stateless helpers built on Unity's Quaternion. They turn Euler angles or directions into
 * rotations and vectors, rotate a direction about an axis, and intersect a ray with a plane of
 * constant z. All of them are reached through the shared Static instance.
 */
using UnityEngine;

//常用的数学计算工具
//角度都是欧拉角(度),正前方为+Z
public class DalmebexMathTools
{
	public static DalmebexMathTools Static = new DalmebexMathTools();

	//朝向dir的旋转(dir为零向量时不旋转)
	public Quaternion getQuaternion(Vector3 dir)
	{
		return Quaternion.LookRotation(dir);
	}

	//欧拉角对应的正前方单位向量
	public Vector3 getVector3(float angleX, float angleY, float angleZ)
	{
		return Quaternion.Euler(angleX, angleY, angleZ) * Vector3.forward;
	}

	//旋转对应的正前方单位向量
	public Vector3 getVector3(Quaternion rotation)
	{
		return rotation * Vector3.forward;
	}

	//自身坐标系下的偏移,转换成世界坐标系下的偏移
	public Vector3 getPositionOffset(Vector3 offset, Quaternion rotation)
	{
		return rotation * offset;
	}

	public Vector3 getPositionOffset(Vector3 offset, float angleX, float angleY, float angleZ)
	{
		return Quaternion.Euler(angleX, angleY, angleZ) * offset;
	}

	//向量绕Y轴(竖直)旋转angle度,正值向右
	public Vector3 getVector3OffsetY(Vector3 dir, float angle)
	{
		return Quaternion.Euler(0f, angle, 0f) * dir;
	}

	//向量在自己的竖直面内俯仰angle度(绕自身的右侧轴),正值向下
	public Vector3 getVector3OffsetX(Vector3 dir, float angle)
	{
		// The right axis comes from the look rotation of dir, so the pitch follows dir's own
		// heading rather than world X.
		Vector3 right = getQuaternion(dir) * Vector3.right;
		return Quaternion.AngleAxis(angle, right) * dir;
	}

	//从position沿dir方向前进,到达z平面时的x坐标
	public float getPositionX(Vector3 position, Vector3 dir, float z)
	{
		// Guards against a ray that runs almost parallel to the plane by returning the start x
		// instead of dividing by nearly zero.
		if(Mathf.Abs(dir.z) < 0.0001f)
		{
			return position.x;
		}
		// With position (1,0,0), dir (1,0,2) and z 4: 1 + 1·4/2 = 3.
		return position.x + dir.x * (z - position.z) / dir.z;
	}

	//物体沿速度方向飞行时的欧拉角
	public Vector3 getEurlaAngleWithSpeed(float speedX, float speedY, float speedZ)
	{
		return Quaternion.LookRotation(new Vector3(speedX, speedY, speedZ)).eulerAngles;
	}
}
