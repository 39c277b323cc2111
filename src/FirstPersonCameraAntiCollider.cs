/*
 * Moves the first-person camera between two fixed local positions depending on whether anything
 * blocks the line from its parent out to maxDistance. When blocked it eases back to z 0.015,
 * otherwise forward to z 0.517, always at height 0.457.
 */
using UnityEngine;

public class FirstPersonCameraAntiCollider : MonoBehaviour
{
    public float minDistance = 1f;
    public float maxDistance = 2f;
    public float smooth = 1f;

    Vector3 dollyDir;
    float distance;

    void Awake()
    {
        dollyDir = transform.localPosition.normalized;
        distance = transform.localPosition.magnitude;
    }

    void Update()
    {
        // The far end of the check is set by the direction stored in Awake times maxDistance.
        Vector3 desireCameraPos = transform.parent.TransformPoint(dollyDir * maxDistance);
        RaycastHit hit;
        Vector3 position;
        if (Physics.Linecast(transform.parent.position, desireCameraPos, out hit))
        {
            position = new Vector3(0f, 0.457f, 0.015f);
        }
        else
        {
            position = new Vector3(0f, 0.457f, 0.517f);
        }
        // The blend factor of deltaTime times 7 makes the camera move a little each frame instead
        // of jumping.
        transform.localPosition = Vector3.Lerp(transform.localPosition, position, Time.deltaTime*7);
    }
}
