/*
 * Holds a static respawn point, first set to the racing car's start position, and moves the car
 * there when it hits this barrier trigger.
 */
using UnityEngine;

public class BarrierController : MonoBehaviour
{

    public static Vector3 carPosition;

    void Start()
    {
        carPosition = GameObject.FindGameObjectWithTag("RacingCar").transform.position;
    }

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){
            game_object.gameObject.transform.position = carPosition;
            MyCarController.setDefault = true;
        }

    }

}
