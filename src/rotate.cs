using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The second argument is the angle, so the object turns one degree per frame about the
		// downward axis.
		transform.Rotate (Vector3.down * Time.deltaTime,1);
	}
}
