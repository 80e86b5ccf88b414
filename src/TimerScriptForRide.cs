/*
 * Counts a shared level timer down each frame and shows it as minutes and seconds. timer1 is
 * static, so guimanager sets the start time and parkingscript resets it; at zero, time nearly
 * stops and levelfail.levelfailed is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScriptForRide : MonoBehaviour
{

    public static float minutes;
    public static float second;
    public static float timer1;

    public GameObject continue1;
    public Text timertext;


    void Start()
    {
        Time.timeScale = 1f;
        timer1 -= Time.deltaTime;
        minutes = Mathf.Floor(timer1 / 60);
        second = timer1 % 60;


    }

    // Update is called once per frame 
    void Update()
    {

        timer1 -= Time.deltaTime;
        minutes = Mathf.Floor(timer1 / 60);
        second = timer1 % 60;
        // The remainder can reach 59.99, which {1:00} would round to 60; with the clamp, 119.99
        // shows as 1: 59.
        if (second > 59f)
        {
            second = 59f;
        }

        timertext.text = string.Format("  {0}: {1:00}", minutes, second);

        if (timer1 <= 0)
        {

            Time.timeScale = 0.01f;
            levelfail.levelfailed = true;
        }




    }

   


}
