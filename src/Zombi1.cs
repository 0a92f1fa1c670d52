using UnityEngine;

/// <summary>
/// Drives a walking zombie that patrols, turns at walls, speeds up near the player and takes
/// damage. Start freezes it for 2 s before DelayedStart sets it walking. DetectaMuro, called by its
/// detector, reverses direction. Bullet hits start the hurt animation and spawn an Ouch marker.
/// Toque subtracts the player's Damage, keeps ZombiMancha's life in step, and on the first drop to
/// zero or below drops an item and stops physics. FixedUpdate writes the velocity every physics
/// step.
/// </summary>
public class Zombi1 : MonoBehaviour
{
    private Rigidbody2D Rb;
    private BoxCollider2D Bc;
    [SerializeField]
    public Animator Animacion;
    [SerializeField]
    private ZombiMancha ZMScript;
    [SerializeField]
    private PlayerWalking PScript;
    [SerializeField]
    private Chorro ChorroScript;
    private int Vidas;
    /// <summary>
    /// Speed is the current horizontal speed, and DefaultSpeed carries the walking direction in its
    /// sign. Speed is 0 while stopped.
    /// </summary>
    private float Speed;
    private float DefaultSpeed;
    [SerializeField]
    private float TurboSpeed;
    public float vVertical;
    public bool Baja;
    [SerializeField]
    private GameObject[] Items;
    private GameObject ItemClon;
    [SerializeField]
    private GameObject PlayerClon;
    private bool Muerte;
    [SerializeField]
    private int ItemL;
    [SerializeField]
    private bool Gira;
    [SerializeField]
    private GameObject Ouch;
    private GameObject OuchClon;
    [SerializeField]
    private AudioSource MelodiaSource;
    [SerializeField]
    private AudioClip[] ShotAudio;
    // Start is called before the first frame update
    void Start()
    {
        Muerte = false;
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerWalking>();
        Rb = gameObject.GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
        Animacion = GetComponent<Animator>();
        TurboSpeed = 1f;
        DefaultSpeed = 3f;
        Vidas = 4;
        vVertical = 0;
        // Negating gives -3, so the zombie starts walking left unless Gira turns it in
        // DelayedStart.
        DefaultSpeed = DefaultSpeed * -1;
        Animacion.SetInteger("Vida", Vidas);
        Animacion.SetBool("Walking", false);
        ZMScript.Vidas = Vidas;
        Baja = false;
        Para();
        // Para freezes both movement and animation until the 2 s delay ends.
        Invoke("DelayedStart", 2f);
    }
    private void DelayedStart() 
    {
        Animacion.SetBool("Walking", true);
        ReanudaAnimacion();
        if (Gira)
        {
            DetectaMuro();
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
      
        if (collision.gameObject.tag.Contains("Bullet"))
        {
            Animacion.SetBool("Toque", true);
            // This restarts the hurt state from time 0 so repeated hits replay it. The Ouch marker
            // spawns 1 unit right of and 1.3 units above the zombie.
            Animacion.Play("Zombi1Toque", -1, 0);
            Vector2 PosOuch = new Vector2(gameObject.transform.position.x + 1f, transform.position.y + 1.3f);
            OuchClon = Instantiate(Ouch, PosOuch, Quaternion.identity);
        }
        if (Baja && collision.gameObject.tag.Contains("Platform"))
        {
            // Landing on a platform while Baja is set resumes the animator, which Para leaves at
            // speed 0.
            Animacion.speed = 1f;
        }

    }
    public void DetectaMuro()
    {
       // Flipping the sign and copying it into Speed resumes movement even if the zombie was
       // stopped. Mirroring scale x keeps the sprite facing the new way, for example -3 becomes
       // +3.
       DefaultSpeed= DefaultSpeed * -1;
       Speed = DefaultSpeed;
        gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
    }
    public void Arranca()
    {
        Speed = DefaultSpeed;
        Animacion.SetBool("Toque", false);
        Animacion.SetBool("Walking", true);
    }
    /// <summary>
    /// ParaSpeed halts movement only. Para also freezes the animator, and ReanudaAnimacion undoes
    /// both.
    /// </summary>
    public void ParaSpeed() { Speed = 0; }
    public void Para() { Speed = 0; Animacion.speed = 0; }
    public void ReanudaAnimacion() { Speed = DefaultSpeed; Animacion.speed = 1; }
    public void Toque()
    {
        MelodiaSource.PlayOneShot(ShotAudio[1], 0.7f);
        ChorroScript.ToqueChorro();
        Speed = 0;
        Vidas -= PScript.Damage;
        ZMScript.Vidas = Vidas;
        ZMScript.Reanudar();
        Animacion.SetBool("Walking", false);
        Animacion.SetInteger("Vida", Vidas);
        Animacion.SetBool("Toque", true);
        // Muerte makes the death branch run once, so repeated hits at zero or below don't drop
        // more items. With physics off and the collider a trigger, the body no longer collides.
        if (Vidas <= 0 && !Muerte) 
        {
            MelodiaSource.PlayOneShot(ShotAudio[0], 0.7f);
            ItemLaunch(ItemL); 
            Muerte = true; 
            Rb.simulated = false; 
            Bc.isTrigger = true; 
        }
    }
    /// <summary>
    /// An ItemL of -1 or less means no drop. Otherwise it indexes Items.
    /// </summary>
    private void ItemLaunch(int ItemN) 
    {if (ItemN > -1) { ItemClon = Instantiate(Items[ItemN], gameObject.transform.position, Quaternion.identity); } }
    private void FixedUpdate()
    {
        Vector2 movement = new Vector2(Speed * TurboSpeed, vVertical);
   
        // The velocity uses last step's TurboSpeed, and the checks below only set it for the next
        // step. Walking at -3 with the boost gives -4.8.
        Rb.velocity = movement;
        // The boost to 1.6 needs the player within 0.02 vertically, within 4 horizontally and Baja
        // false. Any other case resets it to 1.
        if (PlayerClon.transform.position.y - gameObject.transform.position.y < .02)
        {
            if (PlayerClon.transform.position.y - gameObject.transform.position.y > -.02&& !Baja)
            {
                if (PlayerClon.transform.position.x - gameObject.transform.position.x < 4)
                {
                    if (PlayerClon.transform.position.x - gameObject.transform.position.x > -4)
                    {
                        TurboSpeed = 1.6f;
                    }
                    else { TurboSpeed = 1f; }
                }
                else { TurboSpeed = 1f; }
            }
            else { TurboSpeed = 1f; }
        }
        else { TurboSpeed =  1f; }
        
    }
}
