/*
 * Drives a walking enemy. Start takes two sorting orders from the player's shared Layers counter,
 * keeps the enemy still for two seconds, then lets it walk. FixedUpdate sets the velocity every
 * step from Speed, TurboSpeed and vVertical. It raises TurboSpeed to 1.6 when the player is nearly
 * level and within 4 units. Damage comes from the player's Damage value, and the remaining lives
 * are mirrored to ZMScript. DetectaMuro, called by the terrain detector or DelayedStart, flips the
 * walking direction. Leaving a platform switches the enemy into the falling Baja state.
 */
using UnityEngine;

public class EnemyMain : MonoBehaviour
{
    private PlayerWalking PScript;
    private GameObject PlayerClon;   
    public Animator Animacion;
    private Main MainScript;
    [SerializeField] DetectorTerrenoEnemigo DetectorScript;
    [SerializeField] ZombiMancha ZMScript;

    private Rigidbody2D Rb;
    private BoxCollider2D Bc;
    private SpriteRenderer Sr;
    private SpriteRenderer SrMS;

    [SerializeField] GameObject Ouch;
    private GameObject OuchClon;
    [SerializeField] GameObject[] Items;
    private GameObject ItemClon;

    public string Terreno;
    private Vector2 SpeedZombi;
    [SerializeField] float DefaultSpeed;
    private float Speed;
    [SerializeField] float TurboSpeed;
    public float vVertical;
    private int Vidas;
    [SerializeField] int ItemL;

    [SerializeField] bool Gira;
    public bool Baja;

    void Start()
    {
        Animacion = GetComponent<Animator>();
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerWalking>();
        MainScript = GameObject.Find("Main").GetComponent<Main>();


        Rb = gameObject.GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
        Sr = GetComponent<SpriteRenderer>();
        SrMS = ZMScript.gameObject.GetComponent<SpriteRenderer>();
        // For example, with Layers at 5, the body gets order 5, the ZombiMancha sprite gets 6, and
        // the counter is left at 7. Later enemies therefore draw above earlier ones.
        Sr.sortingOrder = PScript.Layers;
        PScript.Layers++;
        SrMS.sortingOrder = PScript.Layers;
        PScript.Layers++;
        Vidas = 4;
        ZMScript.Vidas = Vidas;
        // The enemy stands still until DelayedStart runs two seconds later. Muerte cancels that
        // pending call.
        Movimiento(0, 1, 0);
        Invoke("DelayedStart", 2);
    }

    private void DelayedStart()
    {
        Animacion.SetBool("Walking", true);
        Movimiento(DefaultSpeed, 1, 0);
        // Gira turns the enemy around once at start, so it walks the other way first.
        if (Gira)
        {
            DetectaMuro();
        }
    }

    public void Arranca()
    {
        Movimiento(DefaultSpeed, 1, 0);
        Animacion.SetBool("Toque", false);
        Animacion.SetBool("Walking", true);
    }

    public void ParaSpeed()
    {
        Movimiento(0, 1, 0);
    }
    public void Para()
    {
        // Para keeps the current vVertical, so a falling enemy keeps falling. It also freezes the
        // animation until a platform landing restores the animator speed.
        Movimiento(0, 1, vVertical);
        Animacion.speed = 0;
    }

    public void DetectaMuro()
    {
        // Negating DefaultSpeed itself makes the new direction stick for later Arranca and
        // DelayedStart calls.
        DefaultSpeed = DefaultSpeed * -1;
        Speed = DefaultSpeed;
        gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
    }

    /// <summary>
    /// This clears any falling state, stops the enemy, and subtracts the player's Damage from
    /// Vidas. ZMScript and the animator's Vida parameter receive the new value.
    /// </summary>
    public void Toque()
    {
        Animacion.SetInteger("BajaA", 0);
        Baja = false;
        Movimiento(0, 1, 0);
        Bc.isTrigger = false;
        Vidas -= PScript.Damage;
        ZMScript.Vidas = Vidas;
        ZMScript.Reanudar();
        Animacion.SetBool("Walking", false);
        Animacion.SetInteger("Vida", Vidas);
        Animacion.SetBool("Toque", true);

    }

    public void Muerte()
    {
        CancelInvoke("DelayedStart");
        // Muerte applies the player's Damage once more and hands the result to the animator.
        Vidas -= PScript.Damage;
        Animacion.SetBool("Walking", false);
        Animacion.SetBool("Toque", false);
        Animacion.SetInteger("Vida", Vidas);
        Movimiento(0, 0, 0);
        Rb.gravityScale = 50;
    }

    private void ItemLaunch(int ItemN)
    {
        // An ItemL of -1 or lower means this enemy drops nothing.
        if(ItemN > -1)
        {
            ItemClon = Instantiate(Items[ItemN], gameObject.transform.position, Quaternion.identity);
        }
    }

    public void Cadaver()
    {
        // The body stays in place without physics, and its collider no longer blocks anything.
        Animacion.speed = 0;
        Rb.simulated = false;
        Bc.isTrigger = true;
        ItemLaunch(ItemL);
    }

    public void Movimiento(float FSpeed,float FTurboSpeed,float FvVertical)
    {
        Speed = FSpeed;
        TurboSpeed = FTurboSpeed;
        vVertical = FvVertical;
    }

    void FixedUpdate()
    {
        Terreno = DetectorScript.CurrentCollision;
        // Speed is in units per second divided by the step. For example, Speed 100 at turbo 1.6
        // with a 0.02 step gives 3.2 units per second.
        SpeedZombi = new Vector2((Speed * TurboSpeed * Time.deltaTime), (vVertical*Time.deltaTime));
        Rb.velocity = SpeedZombi;
        // This runs after the velocity has been set, so the TurboSpeed chosen here takes effect on
        // the next step. It also overwrites whatever Movimiento set. Turbo needs the player's
        // height difference between -0.020 and 0.025, an x distance under 4 either way, and the
        // enemy not falling.
        if (PlayerClon.transform.position.y - gameObject.transform.position.y < 0.025)
        {
            if (PlayerClon.transform.position.y - gameObject.transform.position.y > -0.020 && Baja == false)
            {
                if (PlayerClon.transform.position.x - gameObject.transform.position.x < 4)
                {
                    if (PlayerClon.transform.position.x - gameObject.transform.position.x > -4)
                    {
                        TurboSpeed = 1.6f;
                    }
                    else { TurboSpeed = 1; }
                }
                else { TurboSpeed = 1; }
            }
            else { TurboSpeed = 1; }
        }
        else { TurboSpeed = 1; }
        
    }

	private void OnCollisionEnter2D(Collision2D collision)
	{
        if (collision.gameObject.tag.Contains("Bullet"))
        {
            Animacion.SetBool("Toque", true);
            Animacion.Play("Zombi1Toque", -1, 0);

            // The hit marker spawns 1 unit to the right of and 1.3 units above the enemy's
            // position.
            Vector2 posicion = new Vector2(gameObject.transform.position.x+1, transform.position.y + 1.3f);
            OuchClon = Instantiate(Ouch, posicion, Quaternion.identity);
        }

        if (Baja == true && collision.gameObject.tag.Contains("Platform") == true)
        {
            // Landing while falling resumes the animation that Para froze.
            Animacion.speed = 1;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving a platform while alive and not already falling starts the fall, and the
        // look-down clip plays from part of the way through.
        if (Baja == false && collision.gameObject.tag.Contains("Platform") == true && Vidas > 0)
        {
            Baja = true;
            Animacion.SetInteger("BajaA", 2);
            Animacion.Play("Zombi1MiraDown", -1, 0.70731705f);
        }
    }
}
