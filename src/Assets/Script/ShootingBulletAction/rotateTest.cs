using UnityEngine;

public class rotateTest : MonoBehaviour
{
    public float rotateSpeedX;
    public float rotateSpeedY;
    public float rotateSpeedZ;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each speed is degrees per second about that local axis.
        transform.Rotate(new Vector3(rotateSpeedX * Time.deltaTime, rotateSpeedY * Time.deltaTime, rotateSpeedZ * Time.deltaTime));
        //已知：欧拉角度，转向量。 （不明白角度表示的方向。不能凭直觉。我以为是y轴的方向，可实际上是绕x轴转动）
        //求得：欧拉角度  eurlaAngle   =    追踪轨迹的forward * -1 
        //如何知道角度是啥方向。 百度欧拉角度，就能发现规律 参考系的Z 方向为0度，X方向  则为转了90度了啊 ，Y 方向转了180度了啊  ， -Z的方向为 -180也为180  ， -X 为-90 也为90 
    }
}
