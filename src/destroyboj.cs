using UnityEngine;

public class destroyboj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col)
	{
		// Any collider entering the trigger removes this object, whatever its tag.
		Destroy (this.gameObject);
	}
}
