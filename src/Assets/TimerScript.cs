/*
 * Counts down 30 seconds from scene start, showing the seconds and milliseconds left. Once time
 * runs out it clears the display, reports time up through isInTime and reloads the scene on R.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class TimerScript : MonoBehaviour
{
    private DateTime startTime;
    private TimeSpan timePassed;

    private int timeLeftSec;
    private int timeLeftMil;

    public string timeLeft;
    public bool timeSUp = false;

    public TMP_Text UIDisplay;

    public TMP_Text UIEndMessage;


    public bool isInTime() { return !timeSUp; }

    // Start is called before the first frame update
    void Start()
    {
        startTime = DateTime.UtcNow;
    }

    // Update is called once per frame
    void Update()
    {
        DateTime currentTime = DateTime.UtcNow;
        timePassed = currentTime - startTime;

        // Uses the Seconds and Milliseconds components: at 2.250 s elapsed this gives 27 and 750,
        // shown as 27.750. At 30 s, Seconds makes timeLeftSec -1, which ends the round.
        timeLeftSec = 29 - timePassed.Seconds;
        timeLeftMil = 1000 - timePassed.Milliseconds;

        UIDisplay.text = "";

        if (timeLeftSec < 0)
        {
            timeSUp = true;
            UIEndMessage.text = "Press R to retry";
        }


        if (timeSUp)
        {
            timeLeftSec = 0;
            timeLeftMil = 0;

            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
        else
        {
            timeLeft = timeLeftSec.ToString() + "." + timeLeftMil.ToString();

            UIDisplay.text = timeLeft;

        }

        


    }
}
