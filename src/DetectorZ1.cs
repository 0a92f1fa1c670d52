/*
 * Passes this detector's trigger contacts to the zombie scripts: entering anything whose tag
 * contains Muro or Borde turns Zombi1 around, and each frame inside a Platform-tagged trigger
 * stores that tag on PatrullaEnemigo.
 */
using UnityEngine;

public class DetectorZ1 : MonoBehaviour
{
    [SerializeField]
    private Zombi1 EnemyScript;
    [SerializeField]
    private PatrullaEnemigo PTScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Contains("Muro") || collision.gameObject.tag.Contains("Borde"))
        {
            EnemyScript.DetectaMuro();
        }
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Contains("Platform"))
        {
            PTScript.CurrentCollision = collision.gameObject.tag;
        }
    }

}
