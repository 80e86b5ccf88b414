using UnityEngine;

/// <summary>
/// Holds a reference to the completion panel and has no behaviour of its own.
/// </summary>
public class levelcomplete : MonoBehaviour
{

    public GameObject levelcompleted;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
