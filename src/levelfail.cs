/*
 * Holds the static levelfailed flag, which other scripts raise (TimerScriptForRide does so at zero
 * time); Start clears it on each scene load. Hitting an object tagged "Finish" makes the player
 * car kinematic, which stops it, and raises the flag.
 */
using UnityEngine;

public class levelfail : MonoBehaviour {
    public GameObject car;
    public Transform Player;
    public static bool  levelfailed;
	// Use this for initialization
	void Start () {
        car = GameObject.FindWithTag("Player");
        Player = car.transform;
        levelfailed = false;
	}
	
	// Update is called once per frame
	void Update () {

       

	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Finish")
        {
            Player.GetComponent<Rigidbody>().isKinematic = true;
            levelfailed = true;
        }
    }

    
   
}
