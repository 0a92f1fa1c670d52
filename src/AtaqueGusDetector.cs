using UnityEngine;

public class AtaqueGusDetector : MonoBehaviour
{
    BoxCollider2D Bc;
    // Start is called before the first frame update
    void Start()
    {
        Bc = GetComponent<BoxCollider2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Player"))
        {
            // After touching the player the attack collider stops pushing and only overlaps.
            Bc.isTrigger = true;
        }
    }
}
