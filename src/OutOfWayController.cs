/*
 * Caps the racing car's top speed at 15 while it is inside this off-track trigger and restores 50
 * when it leaves.
 */
using UnityEngine;

public class OutOfWayController : MonoBehaviour
{

    void OnTriggerEnter(Collider other){
        if(other.tag == "RacingCar"){
            MyCarController.maxSpeed = 15;
        }
    }

    void OnTriggerExit(Collider other){
        if(other.tag == "RacingCar"){
            MyCarController.maxSpeed = 50;
        }
    }
}
