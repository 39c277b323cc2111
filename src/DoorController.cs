using UnityEngine;

public class DoorController : MonoBehaviour {
    public Animator doorAnimation;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    
    void OnTriggerEnter(Collider other)
    {
        //animacia otvranie dveri
        doorAnimation.Play("open");
    }

    void OnTriggerExit(Collider other)
    {
        //animacia zatvranie dveri
        doorAnimation.Play("close");
    }
}
