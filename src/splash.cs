/*
 * Plays four splash particle systems while the player passes through this trigger. Start finds
 * them by name, and GameObject.Find returns only active objects, so all four must be active at
 * that point. On entry each system is set to loop and fast-forwarded 5 seconds with Simulate, so
 * it starts in full flow instead of building up. OnTriggerStay and OnTriggerExit call Simulate
 * with zero time and restart set, which rewinds each system to its start; exit also turns looping
 * off.
 */
using UnityEngine;

public class splash : MonoBehaviour {
    GameObject Splash1;
    GameObject splash2;
    GameObject splash3;
    GameObject splash4;

    	// Use this for initialization
	    void Start ()
        {
        Splash1 = GameObject.Find("splash1");
        splash2 = GameObject.Find("splash2");
        splash3 = GameObject.Find("splash3");
        splash4 = GameObject.Find("splash4");
        }
	
	    // Update is called once per frame
	    void Update () 
        {
	
	    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("gari");
        if (other.tag == "Player") {
            Splash1.GetComponent<ParticleSystem>().loop = true;
            splash2.GetComponent<ParticleSystem>().loop = true;
            splash3.GetComponent<ParticleSystem>().loop = true;
            splash4.GetComponent<ParticleSystem>().loop = true;
            Splash1.GetComponent<ParticleSystem>().Simulate(5.0f, true, true, true);
            splash2.GetComponent<ParticleSystem>().Simulate(5.0f, true, true, true);
            splash3.GetComponent<ParticleSystem>().Simulate(5.0f, true, true, true);
            splash4.GetComponent<ParticleSystem>().Simulate(5.0f, true, true, true);
        }
      
    }
    /// <summary>
    /// This runs on every physics step while the player is inside, so the rewind repeats for as
    /// long as the player stays.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.tag == "Player")
        {
            Splash1.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash2.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash3.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash4.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
        }
        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Splash1.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash2.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash3.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            splash4.GetComponent<ParticleSystem>().Simulate(0.0f, true, true, true);
            Splash1.GetComponent<ParticleSystem>().loop = false;
            splash2.GetComponent<ParticleSystem>().loop = false;
            splash3.GetComponent<ParticleSystem>().loop = false;
            splash4.GetComponent<ParticleSystem>().loop = false;
        }
        
    }
  
}
