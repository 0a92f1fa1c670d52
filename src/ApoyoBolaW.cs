/*
 * Watches 2D collisions with objects whose tag contains "Platform" or "Muro", and checks whether
 * the linked DetectorAgarre reports Cogido.
 */
using UnityEngine;

public class ApoyoBolaW : MonoBehaviour
{
    [SerializeField] private DetectorAgarre DetAg;
    void Start()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag.Contains("Platform")|| collision.gameObject.tag.Contains("Muro"))
        {
            if (DetAg.Cogido == true)
            {
                
            }
        }
    }
}
