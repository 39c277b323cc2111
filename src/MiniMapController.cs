/*
 * Keeps the minimap camera above the player or, while SwitchCarController.isInCar is set, above
 * the car. It runs in LateUpdate so it follows after movement and keeps its own height.
 */
using UnityEngine;

public class MiniMapController : MonoBehaviour
{
    public Transform firstPerson;
    public Transform car;

    private void LateUpdate()
    {
        Vector3 newPosition;

        if (!SwitchCarController.isInCar)
        {
            newPosition = firstPerson.position;
            newPosition.y = transform.position.y;
            transform.position = newPosition;
        } else if (SwitchCarController.isInCar)
        {
            newPosition = car.position;
            newPosition.y = transform.position.y;
            transform.position = newPosition;
        }
    }
}
