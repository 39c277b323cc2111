/*
 * Keeps a third-person camera from going through walls by pulling it along its starting direction
 * toward the parent when something lies in the way. Every frame a linecast runs from the parent to
 * the farthest allowed point, and the camera eases toward the free distance.
 */
using UnityEngine;

public class CameraAntiCollisionControler : MonoBehaviour
{
    public float minDistance = 1f;
    public float maxDistance = 4f;
    public float smooth = 1f;

    Vector3 dollyDir;
    float distance;

    void Awake()
    {
        // The starting local offset sets the fixed direction the camera moves along.
        dollyDir = transform.localPosition.normalized;
        distance = transform.localPosition.magnitude;
    }

    void Update()
    {
        Vector3 desireCameraPos = transform.parent.TransformPoint(dollyDir * maxDistance);
        RaycastHit hit;
        if (Physics.Linecast(transform.parent.position, desireCameraPos, out hit))
        {
            // A hit at 0.4 units is clamped up to minDistance (1); a hit at 6 is held at
            // maxDistance.
            distance = Mathf.Clamp(hit.distance, minDistance, maxDistance);
        }
        else
        {
            distance = maxDistance;
        }
        // Moves only part of the way each frame, by deltaTime times smooth, so the camera glides
        // instead of snapping.
        transform.localPosition = Vector3.Lerp(transform.localPosition, dollyDir * distance, Time.deltaTime * smooth);
    }
}
