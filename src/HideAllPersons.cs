/*
 * Pressing O flips the active state of the persons object and of three car objects, all found by
 * name in Start. The persons object toggles on its own state. All three car objects follow the
 * state of the "Auta" object, so they switch together with it.
 */
using UnityEngine;

public class HideAllPersons : MonoBehaviour
{
    private GameObject persons;
    private GameObject cars;
    private GameObject cars2;
    private GameObject cars3;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only finds active objects, so each of these must be active when Start
        // runs or its field stays null.
        persons = GameObject.Find("Osoby");
        cars = GameObject.Find("Auta");
        cars2 = GameObject.Find("CarSport (1)");
        cars3 = GameObject.Find("Car");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.O))
        {
            if (persons.activeSelf)
            {
                persons.SetActive(false);
            }
            else
            {
                persons.SetActive(true);
            }

            if (cars.activeSelf)
            {
                cars.SetActive(false);
                cars2.SetActive(false);
                cars3.SetActive(false);
            }
            else
            {
                cars.SetActive(true);
                cars2.SetActive(true);
                cars3.SetActive(true);
            }
        }
    }
}
