using UnityEngine;

public class Plataforma : MonoBehaviour
{
    BoxCollider2D Bc;
    [SerializeField]
    GameObject Tope;
    GameObject TopeD;
    GameObject TopeI;

    float WidhtP;
    void Awake()
    {
        // The collider is cached in Awake, so it is ready before any Start runs.
        Bc = GetComponent<BoxCollider2D>();
        
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
