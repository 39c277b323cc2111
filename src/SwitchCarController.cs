/*
 * Swaps the player between walking and the car. Pressing E or the left mouse button inside the
 * car's trigger enters the car. The same keys in LateUpdate leave it, placing the walker at
 * carOutPoint. isInCar is static, and both paths share a three-second lastPress cooldown.
 */
using UnityEngine;

public class SwitchCarController : MonoBehaviour
{
    public Camera firstPersonCamera;
    public Camera carCamera;
    public static bool isInCar;

    public GameObject carPoint;
    public GameObject carOutPoint;
    float lastPress;
    bool inTrigger;

    public GameObject firstPerson;
    public GameObject character;


    private void Start() {
        character.SetActive(false);
    }

    private void LateUpdate() {
        if(isInCar){
            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                if(lastPress <= Time.time && isInCar){
                    firstPerson.SetActive(true);
                    carCamera.enabled = false;
                    firstPersonCamera.enabled = true;
                    character.SetActive(false);
                    isInCar = false;
                    PlayerMove.setPlayerPosition(carOutPoint.transform.position.x, carOutPoint.transform.position.y,
                    carOutPoint.transform.position.z, 0, -90, 0);
                    lastPress = Time.time + 3;
                }
                
                
            }
        }
        
    }
    // the trigger is seen on each physics step, the key press once a frame in Update
    void FixedUpdate()
    {
        inTrigger = false;
    }

    void OnTriggerStay(Collider other)
    {



        // Only a collider tagged FirstPerson can enter.
        if (other.tag == "FirstPerson"){
            inTrigger = true;
        }
    }

    void Update()
    {
        if (inTrigger){
            if (Input.GetKeyDown(KeyCode.E)  || Input.GetKeyDown(KeyCode.Mouse0)){
                
                if(lastPress <= Time.time && !isInCar){
                    firstPersonCamera.enabled = false;
                    carCamera.enabled = true;
                    isInCar = true;
                    firstPerson.SetActive(false);
                    character.SetActive(true);
                    // The cooldown stops one press from doing both. Entering sets isInCar, and
                    // LateUpdate in that same frame would otherwise still see the key down and
                    // leave at once.
                    lastPress = Time.time + 3;
                } 
                   
            }
        }


        

    }
}
