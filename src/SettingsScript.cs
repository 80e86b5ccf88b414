/*
 * Stores the steering mode and the sound choice in PlayerPrefs and reapplies both every frame. The
 * button handlers only write the "steering_option" and "Volume" keys. Update polls those keys,
 * sets the two RCC_Settings steering flags, shows the ring object for the chosen mode, and pauses
 * or resumes the global AudioListener. Because Update polls, a choice takes effect on the next
 * frame and persists across scene loads and restarts.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour
{
    public GameObject on_pic;
    public GameObject off_pic;
    public GameObject setting_panel;
    public GameObject steering_ring;

    public GameObject tilt_ring;

    public GameObject button_ring;
    
    void Start ()
    {

    
    }
    
    void Update ()
    {
        // An unset key reads as 0, so steering-wheel mode is the default; a stored value outside 0
        // to 2 leaves the flags and rings as they were.
        if (PlayerPrefs.GetInt("steering_option") == 0)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            steering_ring.SetActive(true);
            tilt_ring.SetActive(false);
            button_ring.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("steering_option") == 1)
        {
         
            // With both RCC flags off, the on-screen buttons are the steering input.
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            steering_ring.SetActive(false);
            tilt_ring.SetActive(false);
            button_ring.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("steering_option") == 2)
        {
         
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            steering_ring.SetActive(false);
            tilt_ring.SetActive(true);
            button_ring.SetActive(false);
        }

        else
        {
        }

        // Volume 0 pauses the global listener and 1 resumes it; an unset key reads as 1, so sound
        // starts on until OffSound is pressed.
        if (PlayerPrefs.GetInt("Volume", 1) == 0)
        {
            AudioListener.pause = true;
        }

        else if (PlayerPrefs.GetInt("Volume", 1) == 1)
        {
           
            AudioListener.pause = false;
        }
        else
        {
        }
    }

    public void OnSound()
    {
        // Only the key and the icons change here; Update unpauses the listener on the next frame.
        PlayerPrefs.SetInt("Volume", 1);
        on_pic.SetActive(true);
        off_pic.SetActive(false);

        

    }

    public void OffSound()
    {
        PlayerPrefs.SetInt("Volume", 0);
        
        on_pic.SetActive(false);
        off_pic.SetActive(true);
    }

    public void tilt()
    {
        PlayerPrefs.SetInt("steering_option", 2);
        
    }

    public void OnSteering()
    {
        PlayerPrefs.SetInt("steering_option", 0);
       
    }
    public void Onbutton()
    {
        PlayerPrefs.SetInt("steering_option", 1);
    
    }

    public void cross()
    {
        setting_panel.SetActive(false);
    }
}
