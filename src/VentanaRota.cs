using UnityEngine;

public class VentanaRota : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The broken-window sprite only appears when hit by something tagged Explosion.
        if (collision.gameObject.tag.Contains("Explosion"))
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
