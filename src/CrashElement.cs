/*
 * A breakable object that is destroyed when touched by anything whose tag contains Explosion,
 * whether by solid collision or trigger overlap. When Tipo is exactly "Jaula", JaulaRota is
 * activated first so a broken version appears.
 */
using UnityEngine;

public class CrashElement : MonoBehaviour
{
    [SerializeField]
    string Tipo;
    [SerializeField]
    GameObject JaulaRota;

    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Explosion"))
        {
            if(Tipo == "Jaula")
            {
                JaulaRota.SetActive(true);
            }
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Contains("Explosion"))
        {
            if (Tipo == "Jaula")
            {
                JaulaRota.SetActive(true);
            }
            Destroy(gameObject);
        }
    }
}
