using UnityEngine;

public class bulletParEffect : MonoBehaviour {

    private ParticleSystem ani;
	// Use this for initialization
	void Start () {
        // Only the first ParticleSystem found, on this object or its children, is played.
        ani = this.GetComponentInChildren<ParticleSystem>();
        ani.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
