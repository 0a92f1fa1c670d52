/*
 * Controls a breakable star block and a collectible star. Bullets, or a second distinct explosion,
 * break the block: it fades at 1.5 seconds and is replaced by a particle effect at 3 seconds.
 * DetectaStar collects it and sets Main's LiberaStar flag. Sounds play through Main's AudioSource,
 * so they continue after this object is destroyed.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    Main MainScript;
    AudioSource MelodiaSource;
    BoxCollider2D Bc;
    [SerializeField] AudioClip SquishAudio;
    Animator Animacion;
    [SerializeField] GameObject Particula;
    GameObject ParticulaClon;
    [SerializeField] bool ExplosionTrue;
    [SerializeField] AudioClip CrashAudio;
    BoxCollider2D BcEx;
    private void Awake()
    {
        MainScript = GameObject.Find("Main").GetComponent<Main>();
        MelodiaSource = GameObject.Find("Main").GetComponent<AudioSource>();
        Animacion = GetComponent<Animator>();
    }
    void AlphaObject()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
    }
    void DestroyGo()
    {
        ParticulaClon = Instantiate(Particula, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag.Contains("Bullet") && !collision.gameObject.tag.Contains("Explosion"))
        {
            MelodiaSource.PlayOneShot(CrashAudio, 1);
            // Changing the layer and clearing the tag removes the block from tag- and layer-based
            // checks while the break animation plays.
            gameObject.layer = LayerMask.NameToLayer("SoloPlataforma");
            gameObject.tag = "Untagged";
            Animacion.SetBool("Roto", true);
            Invoke("DestroyGo", 3f);
            Invoke("AlphaObject", 1.5f);
        }
        else if(collision.gameObject.tag.Contains("Explosion") == true)
        {
            // With ExplosionTrue set, the first explosion only records its collider and is
            // absorbed. Only a later contact from a different explosion collider breaks the block.
            if(ExplosionTrue == true)
            {
                BcEx = collision.gameObject.GetComponent<BoxCollider2D>();
                ExplosionTrue = false;
            }
            else if(BcEx != collision.gameObject.GetComponent<BoxCollider2D>())
            {
                MelodiaSource.PlayOneShot(CrashAudio, 1);
                gameObject.layer = LayerMask.NameToLayer("SoloPlataforma");
                gameObject.tag = "Untagged";
                Animacion.SetBool("Roto", true);
                Invoke("DestroyGo", 3f);
                Invoke("AlphaObject", 1.5f);
            }
        }
        
    }
    public void DetectaStar()
    {
        MelodiaSource.PlayOneShot(SquishAudio, 1);
        MainScript.LiberaStar = true;
        Destroy(gameObject);
    }
}
