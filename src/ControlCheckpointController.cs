/*
 * Sets a static flag, shared by all instances, when the racing car enters this trigger.
 */
using UnityEngine;

public class ControlCheckpointController : MonoBehaviour
{

    public static bool checkpoint;

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){
            checkpoint = true;
        }

    }

}
