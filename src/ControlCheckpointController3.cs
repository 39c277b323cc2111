/*
 * Sets a static flag, shared by all instances, when the racing car enters this trigger.
 */
using UnityEngine;

public class ControlCheckpointController3 : MonoBehaviour
{

    public static bool checkpoint3;

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){
            checkpoint3 = true;
        }

    }

}
