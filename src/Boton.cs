/*
 * A switch turned on by a collision with anything whose tag contains Bullet. It plays SwitchOn and
 * raises the platform through PlatScript.SubeF, and ignores further hits until Desactiva resets
 * it.
 */
using UnityEngine;

public class Boton : MonoBehaviour
{
    [SerializeField]
    GameObject Plataforma;
    [SerializeField]
    PlataformaUp PlatScript;

    public bool Switched;
    Animator Animacion;
    // Start is called before the first frame update
    void Start()
    {
        Animacion = GetComponent<Animator>();
        Switched = false;
    }
    public void Desactiva()
    {
        Switched = false;
        Animacion.SetBool("SwitchOn", false);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Bullet"))
        {
            if (Switched == false)
            {
                Switched = true;
                Animacion.SetBool("SwitchOn",true);
                PlatScript.SubeF();
            }
        }
    }
}
