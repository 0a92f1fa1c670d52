using UnityEngine;

public class DetectorGus : MonoBehaviour
{
    [SerializeField] Gusano GusScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Walls and edges both make the worm turn around.
        if(collision.gameObject.tag.Contains("Muro") || collision.gameObject.tag.Contains("Borde"))
        {
            GusScript.DetectaMuro();
        }
    }

}
