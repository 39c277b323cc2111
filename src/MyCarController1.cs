/*
 * Keyboard driving: W raises a speed value toward maxSpeed, and otherwise the value decays. S adds
 * a reverse multiplier, and the move takes its sign from the Vertical input axis. The label shows
 * the rounded speed, and the transform yaws only above speed 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCarController1 : MonoBehaviour
{
    public float maxSpeed = 200f;
    public float acelerationSpeed = 0.2f;
    public float rotationSpeed = 100f;

    public float runSpeed;
    private float runSpeedBack;
    public Text displaySpeed;
    private float saveTranslation;

    public Text getAxis;
    public Text varTranslation;
    public Text translationTime;

    


    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {



        if (Input.GetKey(KeyCode.W) && runSpeed < maxSpeed)
        {
            runSpeed += acelerationSpeed;

        }
        else if (runSpeed>0)
        {
            runSpeed -= acelerationSpeed * 2.2f;
        }


        if (Input.GetKey(KeyCode.Space) && runSpeed>1)
            runSpeed -= acelerationSpeed * 7;


        // S below speed 6 multiplies the move by 5. Holding S with speed at 4 by then and Vertical
        // about -1 gives -1 × 4 × 5 = -20, and the W-up addition below makes it -16 units per
        // second.
        if (Input.GetKey(KeyCode.S) && runSpeed < 6)
        {
            runSpeedBack = 5;

        }
        else
        {
            runSpeedBack = 1;
        }


        float displayResult = Mathf.Round(runSpeed);
        if (runSpeed > 0){
            displaySpeed.text = "Speed: " + displayResult + " km/h";
        }
        

        float translation = Input.GetAxis("Vertical") * runSpeed * runSpeedBack;
        float rotation = Input.GetAxis("Horizontal") * rotationSpeed;

        if(!Input.GetKey(KeyCode.W) && runSpeed > 0){
            translation += runSpeed;
            varTranslation.text = "varTrasnform: " + translation;
        }

        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;

        transform.Translate(0, 0, translation);

        if(runSpeed>2){
            transform.Rotate(0, rotation, 0);
        }
        
        
    }
}
