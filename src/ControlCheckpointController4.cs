/*
 * Sets a static flag, shared by all instances, when the racing car enters this trigger.
 */
using UnityEngine;

public class ControlCheckpointController4 : MonoBehaviour
{

    public static bool checkpoint4;

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){
            checkpoint4 = true;
        }

    }

}
