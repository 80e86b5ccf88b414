using UnityEngine;

/// <summary>
/// Hazard trigger: touching it with the car sets the shared fail flag.
/// </summary>
public class tofail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag =="Player")
        {
            levelfail.levelfailed = true;
        }
    }

}
