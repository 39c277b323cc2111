/*
 * When the racing car enters this trigger, stores its current position as the shared respawn point
 * and this checkpoint's angleDefault as its reset rotation.
 */
using UnityEngine;

public class CheckpointController : MonoBehaviour
{

    public float angleDefault;

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){

            // SAVE POZITION AND ROTATION
            BarrierController.carPosition = GameObject.FindGameObjectWithTag("RacingCar").transform.position;
            MyCarController.rotateDefault = angleDefault;


        }

    }

}
