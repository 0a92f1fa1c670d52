/*
 * Moves a bullet horizontally at the player's TrayectoriaBala and mirrors its sprite when the
 * player's Gira is set. It destroys itself on its first collision or after three seconds.
 */
using UnityEngine;

public class Proyectil : MonoBehaviour
{
    private Rigidbody2D Rb;
    private BoxCollider2D Bc;
    [SerializeField] PlayerMainScript PScript;
    [SerializeField] GameObject PlayerClon;

    private float Trayectoria;

    private void Start()
    {
        Invoke("AutoDestruccion", 3);
        Rb = GetComponent<Rigidbody2D>();
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerMainScript>();
        if(PScript.Gira==true)
        {
            gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
        }

        // The direction is read once at spawn, so turning afterwards does not steer the bullet.
        Trayectoria = PScript.TrayectoriaBala;
    }

    private void AutoDestruccion()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }

    private void FixedUpdate()
    {
        // The velocity is reset every step to Trayectoria × delta. For example, 25 with a 0.02
        // step gives 0.5 units per second.
        Vector2 velocidad = new Vector2((Trayectoria * Time.deltaTime), 0);
        Rb.velocity = velocidad;
    }
}
