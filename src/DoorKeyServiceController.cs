using UnityEngine;

public class DoorKeyServiceController : MonoBehaviour
{
    /// <summary>
    /// The door animation.
    /// </summary>
    public Animator doorAnimation;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
    {
        doorAnimation.Play("open");
    }
	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit(Collider other)
    {
        doorAnimation.Play("close");
    }
}
