using UnityEngine;

/// <summary>
/// Gives each sprite the next shared sorting order when it appears, so later sprites draw on top.
/// </summary>
public class OrderLayer : MonoBehaviour
{

    Main MainS;

    // Use this for initialization
    void Awake () {
        MainS = GameObject.Find("Main").GetComponent<Main>();
	}
	
    void Start() {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = MainS.Layers;
        MainS.Layers++;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
