using UnityEngine;

/// <summary>
/// Holds the Animator for other scripts to drive; it is fetched in Awake so it is set before their
/// Start.
/// </summary>
public class Lanzable : MonoBehaviour
{
	public Animator Animacion;
    // Start is called before the first frame update
    void Awake() {
		Animacion=gameObject.GetComponent<Animator>();
	}
    void Start() {

        
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
