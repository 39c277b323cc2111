/*
 * Holds a door animator and an open flag that Start sets to zero. getStateDoor returns true once
 * the current layer-0 animation has played beyond one full length.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorOpen : MonoBehaviour
{
    public Animator doorAnimation;

    int open;

    float lastPress;

    // Use this for initialization
    void Start()
    {

        open = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
    }

    private bool getStateDoor()
    {

        if (doorAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {

            return true;

        }

        return false;

    }
}
