using UnityEngine;

public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Empty, so trigger contacts have no effect.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision) {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
