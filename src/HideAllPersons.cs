/*
 * Pressing O toggles two scene groups found by name at start: "Osoby" flips its active state, and
 * "Auta" flips too, with "CarSport (1)" and "Car" set to match the new state of "Auta" rather than
 * flipping on their own.
 */
using UnityEngine;

public class HideAllPersons : MonoBehaviour
{
    private GameObject persons;
    private GameObject cars;
    private GameObject sportCar;
    private GameObject car;

    // Start is called before the first frame update
    void Start()
    {
        persons = GameObject.Find("Osoby");
        cars = GameObject.Find("Auta");
        sportCar = GameObject.Find("CarSport (1)");
        car = GameObject.Find("Car");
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
                // Both cars follow the group, so a car switched separately is brought back in step
                // on the next press.
                cars.SetActive(false);
                sportCar.SetActive(false);
                car.SetActive(false);
            }
            else
            {
                cars.SetActive(true);
                sportCar.SetActive(true);
                car.SetActive(true);
            }
        }
    }
}
