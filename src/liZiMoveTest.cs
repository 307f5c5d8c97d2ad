/*
 * Plays a short effect. Four clones of a template are spawned under this object, each tweened from
 * a column at x=60 to its own target, and each is destroyed after its tween ends. The tweens are
 * staggered: the top clone is slowest at 0.9 s and the bottom clone is fastest at 0.3 s.
 */
using UnityEngine;

public class liZiMoveTest : MonoBehaviour {

	public static liZiMoveTest Static;

	public GameObject lizi_Mould;

	/// <summary>
	/// Each field holds only the latest clone. A destroy callback removes whatever its field holds
	/// when it fires.
	/// </summary>
	public  GameObject obj1;
	public  GameObject obj2;
	public  GameObject obj3;
	public  GameObject obj4;

	// Use this for initialization
	void Start () {

		// Static is set in Start, so callers reach this instance only after its first frame.
		Static = this;
	
	}
	

	public void PlayLiziMoveFlash()
	{
		toAddFourTest();
		
	}


	void toAddFourTest()
	{

		obj1=(GameObject)Instantiate(lizi_Mould);
		// Setting parent keeps the world position, so the local position is set explicitly on the
		// next line.
		obj1.transform.parent=transform;
		
		obj1.transform.localPosition=new Vector3(60,130,0);
		
		TweenPosition tp1=obj1.AddComponent<TweenPosition>();
		tp1.from=obj1.transform.localPosition;
		
		tp1.to=new Vector3(-120,-200,0);
		tp1.PlayForward();
		
		tp1.duration=0.9f;
		
		obj2=(GameObject)Instantiate(lizi_Mould);
		obj2.transform.parent=transform;
		
		obj2.transform.localPosition=new Vector3(60,100,0);
		
		TweenPosition tp2=obj2.AddComponent<TweenPosition>();
		tp2.from=obj2.transform.localPosition;
		
		
		
		tp2.to=new Vector3(0,-200,0);
		tp2.PlayForward();
		
		tp2.duration=0.7f;
		
		
		obj3=(GameObject)Instantiate(lizi_Mould);
		obj3.transform.parent=transform;
		
		obj3.transform.localPosition=new Vector3(60,70,0);
		
		TweenPosition tp3=obj3.AddComponent<TweenPosition>();
		tp3.from=obj3.transform.localPosition;
		
		tp3.to=new Vector3(-120,-240,0);
		
		tp3.duration=0.5f;
		tp3.PlayForward();
		
		
		obj4=(GameObject)Instantiate(lizi_Mould);
		obj4.transform.parent=transform;
		
		obj4.transform.localPosition=new Vector3(60,40,0);
		
		
		TweenPosition tp4=obj4.AddComponent<TweenPosition>();
		tp4.from=obj4.transform.localPosition;
		
		
		
		tp4.to=new Vector3(-0,-240,0);
		tp4.PlayForward();
		
		tp4.duration=0.3f;
		
		
		// Each delay is the clone's tween duration plus 0.1 s: 0.9→1, 0.7→0.8, 0.5→0.6 and
		// 0.3→0.4.
		Invoke("destroyLizi1",1f);
		Invoke("destroyLizi2",0.8f);
		Invoke("destroyLizi3",0.6f);
		Invoke("destroyLizi4",0.4f);
	}
	
	
	/// <summary>
	/// The four destroy methods run through Invoke by name, so renaming them breaks the delayed
	/// destroys.
	/// </summary>
	public void destroyLizi1()
	{
		
		Destroy(obj1);
		
		
	}
	
	public void destroyLizi2()
	{
		
		Destroy(obj2);
		
		
	}
	
	public void destroyLizi3()
	{
		
		Destroy(obj3);
		
		
	}
	
	
	
	public void destroyLizi4()
	{
		
		Destroy(obj4);
		
		
	}

}
