using UnityEngine;

public class dabbaobj : MonoBehaviour {

	public GameObject failed;

	private int count;

	// Use this for initialization
	void Start () {
		count = 9;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "dabba") {

			print(col.gameObject.name);

			Destroy (col.gameObject);

			count--;

			Debug.Log(count);



			// Starting from 9, the fourth crate lost brings count to 5 and fails the level three
			// seconds later. Each later crate schedules another call.
			if (count <= 5) {
				Invoke ("failedPanel", 3f);
			}


		}
	}

	void failedPanel ()
	{


		levelfail.levelfailed = true;
		

	}
}
