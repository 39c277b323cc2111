using UnityEngine;
using UnityEngine.UI;

public class CemeteryDoorController : MonoBehaviour
{
    public Animator doorCemeteryAni;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenCemeteryDoor()
    {
        doorCemeteryAni.Play("CemeteryDoorOpen");
    }
}
