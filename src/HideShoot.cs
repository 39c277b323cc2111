/*
 * Watches for objects tagged Bullet, checking the tag both when a trigger collider is entered and
 * when a physical collision begins.
 */
using UnityEngine;

public class HideShoot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnTriggerEnter(Collider bullet)
    {
        if (bullet.gameObject.tag == "Bullet")
        {
        }
    }

    void OnCollisionEnter(Collision collisionObj)
    {
        if (collisionObj.gameObject.tag == "Bullet")
        {
        }
    }
}
