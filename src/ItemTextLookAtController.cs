/*
 * Spins its object about the Y axis at 80 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class ItemTextLookAtController : MonoBehaviour
{
	Transform target;
	
	void Start()
	{
		target = GameObject.FindWithTag("FirstPerson").transform;
	}
	
	void Update()
	{
		transform.Rotate(new Vector3(0, Time.deltaTime * 80f, 0));
	}
}
