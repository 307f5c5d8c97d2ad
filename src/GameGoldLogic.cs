/*
 * Drives one pooled drop after GameGoldCreate hands it a position and rotation. It waits out a
 * start delay, then spins about its Y axis. After eight seconds it sinks below the ground and
 * deactivates, which frees it for reuse. Every update is skipped while GameStateManager reports
 * that the game is not playing. The type and value are only stored here and returned through
 * getters.
 */
using UnityEngine;

public class GameGoldLogic : MonoBehaviour {

    const int STATE_FIRST_CREATE = 1;
    const int STATE_NORMAL = 2;
    const int STATE_DEALY = 3;

    public static int TYPE_COIN = 1;
    public static int TYPE_STRENGTH_STONE = 2;

    public static float accOfGravityY = 12;
    public static float accOfGravityZ = 0.8f;
    public static float minSpeedY = 3;

    /// <summary>
    /// Holds one of the STATE_ constants and picks the per-frame logic in Update.
    /// </summary>
    int currentState;

    float timeCount;
    float delayTime;

    float currentSpeedX;
    float currentSpeedY;
    float currentSpeedZ;

    float value;

    int ownType;

    float roateSpeed = 360;

    public int getOwnType()
    {
        return ownType;
    }

    //每秒翻多少度
    public void setRotateSpeed(float valueP)
    {
        roateSpeed = valueP;
    }
    public void setOwnType(int valueP)
    {
        ownType = valueP;
    }

    public void setValue(float valueP)
    {
        value = valueP;
    }

    public float getValue()
    {
        return value;
    }
    

	// Use this for initialization
	void Start () {
		
	}
	
    /// <summary>
    /// Resets the timer and enters the delay state. It must be called on every reuse, because a
    /// recycled object keeps its old timer and state otherwise.
    /// </summary>
    public void toCreate(Vector3 position, Vector3 eurlaAngle, float speedX, float speedY, float speedZ, float delayTimeP)
    {
        currentState = STATE_DEALY;
        timeCount = 0;
        delayTime = delayTimeP;
        transform.position = position;
        transform.rotation = Quaternion.Euler(eurlaAngle);
        currentSpeedX = speedX;
        currentSpeedY = speedY;
        currentSpeedZ = speedZ;
    }

	// Update is called once per frame
	void Update () {

        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }
		switch(currentState)
        {
            case STATE_DEALY:
                dealyLogic(Time.deltaTime);
                break;
            case STATE_FIRST_CREATE:
                firstCreateLogic(Time.deltaTime);
                break;
            case STATE_NORMAL:
                normalLogic(Time.deltaTime);
                break;
        }
        // timeCount runs from toCreate and includes the delay. Past 8 seconds the object sinks at
        // 1/3 unit per second, so from y = 0 it reaches -3 about 9 seconds later, is hidden, and
        // its timer resets.
        timeCount += Time.deltaTime;
        if (timeCount > 8)
        {
            float shrinkSpeed = Time.deltaTime / 3f;
            Vector3 temp = this.gameObject.transform.position;
            temp.y -= shrinkSpeed;
            this.gameObject.transform.position = temp;
            if(temp.y < -3)
            {
                timeCount = 0;
                this.gameObject.SetActive(false);
            }
        }
	}

    void dealyLogic(float timePassed)
    {
        // In the delay state, Update also adds deltaTime, so timeCount grows twice per frame. A
        // 0.1 s delay therefore ends after about 0.05 s of play.
        timeCount += timePassed;
        if(timeCount > delayTime)
        {
            currentState = STATE_FIRST_CREATE;
        }
    }

    void firstCreateLogic(float timePassed)
    {
        // Yaw advances by roateSpeed each second, so the default 360 gives one full turn per
        // second. The angles are read back from the transform every frame.
        transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + roateSpeed * Time.deltaTime, transform.eulerAngles.z));
    }

    void normalLogic(float timePassed)
    {
        transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + roateSpeed * Time.deltaTime, transform.eulerAngles.z));
        if (transform.position.z < 0)
        {
            // The object must carry a Rigidbody, or GetComponent returns null here.
            Rigidbody temp = gameObject.GetComponent<Rigidbody>();
            temp.Sleep();
            this.gameObject.SetActive(false);
        }
    }
}
