/*
 * When an object tagged "FirstPerson" enters this trigger, requests a teleport to (35, 10, 35)
 * with zero rotation, which PlayerMove applies on its next Update.
 */
using UnityEngine;

public class ResetPositionController : MonoBehaviour {

    void OnTriggerEnter(Collider game_object){
    	if(game_object.tag=="FirstPerson"){
            PlayerMove.setPlayerPosition(35f, 10f, 35f, 0f, 0f, 0f);
        }
    }
}
