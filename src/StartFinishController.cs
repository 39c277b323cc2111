/*
 * Times a lap on the start/finish trigger. The first crossing starts the stopwatch and clears the
 * four checkpoint flags. A later crossing pays out only after more than 5 seconds with all four
 * flags set, and the reward, which falls as the time grows, is added to the inventory cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartFinishController : MonoBehaviour
{

    //STOP WATCH
    public Text timeDisplay;    
    float time;
    private bool start;

    public GameObject pricePanel;
    public GameObject canvas;
    public Text priceShow;

    // Start is called before the first frame update
    void Start()
    {
        pricePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
       
        //STOP WATCH IS RUNING ONLY WHEN WE START
        if(start)
        {  
            time += Time.deltaTime;
        }

        // Runs every frame even when stopped, so after a finish the last time stays on screen.
        float timeRounded = Mathf.Round(time);

        if(InventoryCollection.language == 1){
            timeDisplay.text = "Čas: "+timeRounded.ToString()+" s";
        }else
        {
            timeDisplay.text = "Time: "+timeRounded.ToString()+" s";       
        }

    }

    void OnTriggerEnter(Collider game_object){

        if(game_object.tag == "RacingCar"){

            // Crossings that fail the checks in the else branch change nothing and leave the clock
            // running; after a payout start is false again, so the next crossing begins a new lap.
            if(!start){
                start = true;
                time = 0;
                ControlCheckpointController.checkpoint = false;
                ControlCheckpointController2.checkpoint2 = false;
                ControlCheckpointController3.checkpoint3 = false;
                ControlCheckpointController4.checkpoint4 = false;
                pricePanel.SetActive(false);
            }else
            {
                //MIN TIME
                if(time > 5 && ControlCheckpointController.checkpoint && ControlCheckpointController2.checkpoint2 && ControlCheckpointController3.checkpoint3 && ControlCheckpointController4.checkpoint4)
                {   
                    //STOP
                    start = false;
                    // Reward works out to 150000 / time: a 60 s lap gives 5000 / 6 × 3 = 2500 cash
                    // and a 100 s lap gives 1500.
                    float price = (5000 / (time * 0.1f)) * 3;

                    price = Mathf.Round(price);

                    if(InventoryCollection.language == 1){
                        priceShow.text = "Zarobil si: "+price.ToString()+" peňazí";
                    }else{
                        priceShow.text = "You earn: "+price.ToString()+" cash";
                    }

                    InventoryCollection.cash += price;

                    //SHOW PRICE
                    pricePanel.SetActive(true);
                    canvas.SetActive(true);

                    //LOOK AT
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;

                    //CHECK IF IS DONE MORE THAN 2000 CASH
                    if(InventoryCollection.cash >= 2000)
                    {
                        // Same task call RacingController's F9 shortcut makes.
                        ActivityCollection.setTaskCompleted("earn_2000_cash",false);
                    }

                }
            }
        } 

    }

}
