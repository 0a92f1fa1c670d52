/*
 * Runs a platform that rises after SubeF is called. It rises until its local y passes Tope, pauses
 * 1 second, sinks back to local y 0 or below, and then tells its Boton to deactivate.
 */
using UnityEngine;

public class PlataformaUp : MonoBehaviour
{

    public bool Sube;
    public bool Baja;
    [SerializeField] private float Tope;
    private Animator Animacion;
    private Rigidbody2D Rb;
    [SerializeField] private Boton BotonScript;
    [SerializeField] private float Vel;

    // Start is called before the first frame update
    void Start()
    {
        Animacion = GetComponent<Animator>();
        Rb = GetComponent<Rigidbody2D>();
        // Kinematic while idle so gravity and collisions do not move the platform between trips.
        Rb.isKinematic = true;
    }

    public void SubeF()
    {
        Rb.isKinematic = false;
        Animacion.SetInteger("UpDown", 1);
        Sube = true;
    }

    void BajaF()
    {
        Rb.isKinematic = false;
        Animacion.SetInteger("UpDown", -1);
        Baja = true;
    }
    private void FixedUpdate()
    {
        // On arrival both flags are cleared before the velocity step below, so neither direction
        // is applied on the same physics step.
        if(transform.localPosition.y > Tope && Sube)
        {
            Rb.isKinematic = true;
            Sube = false;
            Rb.velocity = new Vector2(0, 0);
            Animacion.SetInteger("UpDown", 0);
            Invoke("BajaF", 1);
        }
        else if(transform.localPosition.y <= 0 && Baja)
        {
            Rb.velocity = new Vector2(0, 0);
            Rb.isKinematic = true;
            Baja = false;
            Animacion.SetInteger("UpDown", 0);
            BotonScript.Desactiva();
        }

        if (Sube == true)
        {
            // Velocity is reapplied every physics step while moving, scaled by the fixed timestep.
            Rb.velocity = new Vector2(0, Vel * Time.deltaTime);
        }
        else if(Baja == true)
        {
            Rb.velocity = new Vector2(0, -Vel * Time.deltaTime);
        }


    }
}
