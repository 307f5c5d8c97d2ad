/*
 * Shows the enemy count in the first child's label, padded to two digits, and stays hidden until
 * setIsShow(true).
 */
using UnityEngine;

public class enemyNumber : MonoBehaviour {
    public static enemyNumber Static;
    private int enemyCurrentNumber;
    private UILabel numLabel;
	// Use this for initialization
	void Start () {
        Static = this;
        numLabel = gameObject.transform.GetChild(0).GetComponent<UILabel>();
        gameObject.SetActive(false);
	}

    public void setNumber(int valueP)
    {
        // 7 is shown as "07", while 12 is shown as "12".
        if (valueP < 10)
        {
            numLabel.text = "0"+valueP;
        }
        else
        {
            numLabel.text = string.Empty+valueP;
        }
    }

    public void setIsShow(bool isP)
    {
        gameObject.SetActive(isP);
    }
	
}
