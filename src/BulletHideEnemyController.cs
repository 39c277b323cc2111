/*
 * Destroys both this bullet and what it hits when that object is tagged Enemy; other collisions do
 * nothing.
 */
using UnityEngine;

public class BulletHideEnemyController : MonoBehaviour
{
    private void OnCollisionEnter(Collision collisionObj)
    {
        if (collisionObj.collider.gameObject.tag == "Enemy")
        {
            Destroy(collisionObj.gameObject);
            Destroy(gameObject);
        }    
    }
    
    private void OnTriggerEnter(Collider collider)
    {
    }
}
