/*
 * Returns the position it is given unchanged, so callers receive the flat-world coordinate.
 */
using UnityEngine;

//弯曲世界(Curved World)的坐标修正工具
//UI(血条,伤害数字)对准弯曲后的模型;这里没有弯曲的材质,世界是平的,坐标不变
public class DalmebexCurvedWorldTools
{
	public static DalmebexCurvedWorldTools Static = new DalmebexCurvedWorldTools();

	public Vector3 getOffsetVector3(Vector3 position)
	{
		return position;
	}
}
