/*
 * Keeps a pool of crit damage labels as children and reuses them in turn. Start makes TOTAL_SIZE
 * copies under this object. Each show call takes the next child, places it near the given point
 * and sends it toAppear with the value.
 */
using UnityEngine;

public class critHurtLabelManager : MonoBehaviour {
    public const int TOTAL_SIZE = 10;
    public static critHurtLabelManager Static;
    public GameObject critHurtLabel_Mould;
    private int createIndex;
    private int totalSize;
    private int offsetIndexY;
	// Use this for initialization
	void Start () {
        Static = this;
        createIndex = 0;
        initSize(TOTAL_SIZE);
	}

    private void initSize(int total)
    {
        for (int i = 0; i < total; i++)
        {
            GameObject createObj = (GameObject)GameObject.Instantiate(critHurtLabel_Mould);
            createObj.transform.parent = gameObject.transform;
        }
        // Uses the real child count, so any children already under the object also join the pool.
        totalSize = gameObject.transform.childCount;
    }

    public void toShowBossCritHurtLabel(Vector3 point, float value)
    {
        // Wraps back to the first child and reuses the oldest label even if it is still showing.
        if (createIndex >= totalSize)
        {
            createIndex = 0;
        }
        GameObject current = gameObject.transform.GetChild(createIndex).gameObject;
        current.SetActive(true);
        point.x += UnityEngine.Random.Range(-1f, 1f);
        // Each new label is pushed 0.06 further along -z so labels from close hits stack. The
        // offset runs from 0 to 10 and then resets, so the 11th label sits 0.6 back.
        point.z += offsetIndexY * -0.06f;
        // Height is always 6, whatever the input point's y.
        point.y = 6.0f;
        offsetIndexY++;
        if (offsetIndexY > TOTAL_SIZE)
        {
            offsetIndexY = 0;
        }
        // The point is converted through the curved-world offset before the label is placed.
        current.transform.position = DalmebexCurvedWorldTools.Static.getOffsetVector3(point);
        current.SendMessage("toAppear", value);
        createIndex++;
    }
}
