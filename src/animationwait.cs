using UnityEngine;

public class animationwait : MonoBehaviour {

	public GameObject mainmenu;

	// Use this for initialization
	void Start () {
		mainmenu.SetActive (false);
		// The main menu stays hidden for six seconds. Invoke finds wait by name, so renaming that
		// method silently stops the menu from appearing.
		Invoke ("wait", 6f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	public void wait(){
		mainmenu.SetActive (true);
	}
}
