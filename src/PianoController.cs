/*
 * Plays the attached AudioSource when E or keypad Enter is pressed while a ray from the main
 * camera through the mouse position hits a Piano-tagged collider within
 * InventoryCollection.hitSize; the volume is taken from InventoryCollection.setVolume at start.
 */
using UnityEngine;

public class PianoController : MonoBehaviour
{
    private AudioSource audioVoiceSource;
    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            RaycastHit hit;

            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, InventoryCollection.hitSize))
            {
                if (hit.collider.gameObject.tag == "Piano")
                {
                    audioVoiceSource.Play();
                }
            }
        }
    }

}
