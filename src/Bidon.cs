/*
 * A throwable barrel that explodes. The first hit by anything whose tag contains Bullet sets
 * ToqueB and lights a 4.3-second fuse, and a second such hit explodes it at once. Once DetAg.Lanza
 * is set, Update clears its tag and moves it to the Bullet layer, and any collision with a
 * non-Player object then explodes it. ExplotaF spawns the explosion, leaves a Resto remnant only
 * when the barrel was not thrown, and destroys both this object and BidonParent.
 */
using UnityEngine;

public class Bidon : MonoBehaviour
{
        Animator Animacion;
    [SerializeField]
    DetectorAgarre DetAg;
    [SerializeField]
    GameObject BExplosion;
    GameObject BExplosionClon;
    [SerializeField]
    GameObject Resto;
    GameObject RestoClon;
    BoxCollider2D Bc;
    [SerializeField]
    GameObject BidonParent;

    bool IsGround;
    // Start is called before the first frame update
    void Start()
    {
        IsGround = true;
        // The Animator is taken from BidonParent, not from this object, so ToqueB lives on the
        // parent's animation.
        Animacion = BidonParent.GetComponent<Animator>();
        Bc = GetComponent<BoxCollider2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Bullet"))
        {
            // ToqueB also serves as the fuse flag: false means a first hit, so the fuse is lit;
            // true means the fuse is already burning, so the pending call is cancelled and the
            // barrel explodes now.
            if (Animacion.GetBool("ToqueB") == false)
            {
                Animacion.SetBool("ToqueB", true);
                Invoke("ExplotaF", 4.3f);
            }
            else
            {
                CancelInvoke("ExplotaF");
                ExplotaF();
            }
        }
        // Once thrown, contact with anything not tagged Player detonates it, unless a second bullet
        // already has.
        if (DetAg.Lanza && BExplosionClon == null)
        {
            if (!collision.gameObject.tag.Contains("Player"))
            {
                print(collision.gameObject.tag);
                ExplotaF();

            }
        }
        if (collision.gameObject.tag.Contains("Platform"))
        {
            if (!collision.gameObject.tag.Contains("Muro"))
            {
                if (!collision.gameObject.tag.Contains("Raycast"))
                {
                    IsGround = true;
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Platform"))
        {
            if (!collision.gameObject.tag.Contains("Muro"))
            {
                if (!collision.gameObject.tag.Contains("Raycast"))
                {
                    IsGround = false;
                }
            }
        }
    }

    void ExplotaF()
    {
        Bc.isTrigger = true;
        BExplosionClon = Instantiate(BExplosion, transform.position, Quaternion.identity);
        if (!DetAg.Lanza)
        {
            RestoClon = Instantiate(Resto, transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
        Destroy(BidonParent);
    }

    void Desaparece()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (DetAg.Lanza)
        {
            gameObject.tag = "Untagged";
            gameObject.layer = LayerMask.NameToLayer("Bullet");
        }
    }
}
