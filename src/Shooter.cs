/*
 * On each left click, spawns a copy of a hidden bullet template at the spawn point, sends it
 * forward at 100 units per second, plays the shot sound and destroys the copy after 50 seconds.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
    public GameObject bulletDefault;
    public Transform bulletSpawn;
    public AudioClip shoot;
    private AudioSource audioShootSource;
    
    void Start()
    {
        // The template stays inactive in the scene; each copy is activated right after
        // Instantiate.
        bulletDefault.SetActive(false);
        audioShootSource = GetComponent<AudioSource>(); 
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Shoot();
        }
    }

    private void Shoot()
    {
        GameObject bullet =  Instantiate(bulletDefault, bulletSpawn.position, bulletSpawn.rotation); 
        bullet.SetActive(true);
        bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 100;

        audioShootSource.PlayOneShot(shoot, 10.0f);

        Destroy(bullet, 50.0f);
    }
}
