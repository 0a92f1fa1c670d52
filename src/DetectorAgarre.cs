/*
 * Runs an object the player can pick up and throw, tied to the scene object named "Player" and its
 * PlayerMainScript. SigueF makes it held: Update then pins it to the player at an offset. LanzaF
 * throws it with one horizontal impulse. OnCollisionEnter2D then picks an outcome from the exact
 * TipoBola string: it comes to rest as a pickup, turns into an enemy projectile, bursts into items
 * through LaunchItems, or is destroyed. Types whose TipoBola contains "Des" start a 10-second
 * disintegrate timer in Start, which picking them up cancels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectorAgarre : MonoBehaviour
{
    private GameObject PlayerClon;

    [SerializeField] PhysicsMaterial2D BouncingMaterial;
    private Rigidbody2D Rb;
    private BoxCollider2D Bc;
    private GameObject ItemRClon;
	[SerializeField] GameObject ParticleB;
	private GameObject ParticleBClon;
	[SerializeField] GameObject ParticleA;
	private GameObject ParticleAClon;

	private Animator Anim;

    /// <summary>
    /// Prefabs spawned in index order by LaunchItems. Only indexes 0 to 2 are used, and null
    /// entries are skipped. DestroyF needs index 0 to be set and to carry an Item component.
    /// </summary>
    public GameObject[] IconosLaunch=new GameObject[3];
    
    private PlayerMainScript PScript;
    private SpriteRenderer Sr;

    /// <summary>
    /// Horizontal direction multiplier. It is copied from the player's EvaluaGiro on each throw,
    /// negated on each trigger bounce, and multiplies every push applied to the object.
    /// </summary>
    public int Trayectoria;
    private int ContItems;
    [SerializeField] int Fuerza;
    /// <summary>
    /// Hits from a Player or Enemigo still needed before a "BolaWZ1Des" bursts. It is counted down
    /// in OnCollisionEnter2D.
    /// </summary>
    [SerializeField] int Toques;

    /// <summary>
    /// Sorting order that Update restores whenever the object is not held.
    /// </summary>
    [SerializeField] int LayerDefault;

    public bool ItemsR;

    [SerializeField] bool Sigue;
    public bool Lanza;
    [SerializeField]
    private bool TiraItems;
    public bool Cogido;
    private bool Corre;
    private bool Resalta;
    /// <summary>
    /// Tem is the vertical offset from the player while held. Temx is the horizontal offset,
    /// mirrored by the player's facing in Update.
    /// </summary>
    public float Tem;
    public float Temx;

    /// <summary>
    /// Added to the local y position at the moment of the throw.
    /// </summary>
    [SerializeField] float MargenBaja;
    /// <summary>
    /// Chooses the behaviour. Start, SigueF, LanzaF and Update test whether it contains "Des" or
    /// "Bola", while OnCollisionEnter2D matches whole values.
    /// </summary>
    [SerializeField] string TipoBola;

    private void Awake()
    {
        PlayerClon = GameObject.Find("Player");
        PScript= PlayerClon.GetComponent<PlayerMainScript>();

        Rb = GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
		Anim = GetComponent<Animator>();
		Sr= GetComponent<SpriteRenderer>();

        Sigue = false;
        Lanza = false;
        Cogido = false;

        Corre = false;
        Resalta = false;
        ContItems = 0;
    }

	private void Start()
	{
        // The name-based Invoke can be cancelled by SigueF if the object is picked up within 10
        // seconds.
        if (TipoBola.Contains("Des")){ Invoke("Desintegra",10); }
	}

	public void SigueF()
    {
		if (TipoBola.Contains("Des"))
		{
            // Both the pending timer and the animator flag are cleared, so pickup also undoes a
            // disintegration that has already started.
            CancelInvoke("Desintegra");
			Anim.SetBool("Desintegra", false);
		}

		gameObject.layer = LayerMask.NameToLayer("Default");
        Sigue = true;
        // While held, the collider is a trigger and gravity is off, so it neither pushes things
        // nor falls. Update sets its position each frame.
        Bc.isTrigger = true;
        Rb.gravityScale = 0;
        Resalta = false;
        Cogido = true;

		// Update resets this to LayerDefault once Cogido is false again.
		Sr.sortingOrder = 22;
	}
    
    
        public void LanzaF()
        {
            // The direction is captured once here. Later pushes and bounces reuse Trayectoria
            // rather than rereading the player.
            Trayectoria = PScript.EvaluaGiro;
            // Continuous detection keeps the fast thrown object from passing through thin
            // colliders between physics steps.
            Rb.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
            gameObject.tag = "Bullet";
            gameObject.layer = LayerMask.NameToLayer("Bullet");
            gameObject.transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y + MargenBaja);
            if (TipoBola.Contains("Bola"))
            {
            ParticleF();
            }		

            Sigue = false;
            Bc.isTrigger = false;
            Lanza = true;
            Rb.gravityScale = 1.5f;
            // One impulse of Fuerza × direction × the fixed step; with a 0.02 step, Fuerza 5000
            // gives 100.
            Rb.AddForce(new Vector2(Fuerza * Trayectoria * Time.fixedDeltaTime, 0));
        }

    private void ParticleF()
    {
		    ParticleBClon = Instantiate(ParticleB, this.transform.position, Quaternion.identity);
		    // The trail is mirrored horizontally only when Trayectoria is 1.
		    if (Trayectoria == 1)
		    {
			    ParticleBClon.transform.localScale= new Vector3(-ParticleBClon.transform.localScale.x, ParticleBClon.transform.localScale.y, ParticleBClon.transform.localScale.z);
		    }	
	    }

    /// <summary>
    /// Spawns the items recursively. Each call spawns IconosLaunch[ContItems] if it exists,
    /// increments the counter, and recurses until it reaches 3. Callers reset ContItems to 0 first.
    /// Starting from 0, the calls spawn indexes 0, 1 and 2. The third call lifts the counter to 3,
    /// spawns ParticleA and destroys this object.
    /// </summary>
    public void LaunchItems()
    {

		if (ContItems < IconosLaunch.Length && IconosLaunch[ContItems] != null){
			ItemRClon = Instantiate(IconosLaunch[ContItems], this.transform.position, Quaternion.identity); }

        ContItems++;   

        // The fixed 3 caps the burst at three items however long IconosLaunch is.
        if (ContItems < 3)
        {
            LaunchItems();       
        }

        else
        {
			ParticleAClon = Instantiate(ParticleA, this.transform.position, Quaternion.identity);

			Destroy(gameObject);
        }
    }

	/// <summary>
	/// Invoked by name from Start. It only sets the animator flag.
	/// </summary>
	private void Desintegra()
	{
		Anim.SetBool("Desintegra", true);
    }

    /// <summary>
    /// Unlike LaunchItems, this drops just the first item with FixedAltura set, and spawns no
    /// particle.
    /// </summary>
    public void DestroyF()
    {
        ItemRClon = Instantiate(IconosLaunch[0], this.transform.position, Quaternion.identity);
        ItemRClon.GetComponent<Item>().FixedAltura = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Started by ConvierteEnemigo. If nothing else has burst the object first, it removes the
    /// trail and bursts four seconds later.
    /// </summary>
    IEnumerator DestruyeDelay()
    {
        yield return new WaitForSeconds(4);
        Destroy(ParticleBClon);
        ContItems = 0;
        LaunchItems();
    }

    /// <summary>
    /// Corre makes Update watch for the object stopping. The enemy tag, the "Water" layer and
    /// gravity 2 change what it hits and how it falls.
    /// </summary>
    public void ConvierteEnemigo()
    {
        Corre = true;
        Cogido = false;

        StartCoroutine(DestruyeDelay());
        gameObject.tag = "EnemigoBullet";
        gameObject.layer = LayerMask.NameToLayer("Water");
        Rb.gravityScale = 2;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        switch (TipoBola)
        {
            // The object becomes a resting "RestoLaunch" on the SoloPlayer layer and stops
            // counting as thrown.
            case "OldManBola":
                gameObject.tag = "RestoLaunch";
                gameObject.layer = LayerMask.NameToLayer("SoloPlayer");
                Rb.gravityScale = 1;
                Lanza = false;
                Rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                break;

            case "BolaWZ1Des":
                // Hitting anything other than a Player while still marked held turns it into an
                // enemy projectile.
                if (!collision.gameObject.tag.Contains("Player") && Cogido == true)
                {
                    ConvierteEnemigo();
                }

                // For example, with Toques at 3, the first two Player or Enemigo hits push it
                // again along Trayectoria, and the third bursts it into items.
                if (collision.gameObject.tag.Contains("Player")||collision.gameObject.tag.Contains("Enemigo"))
                {
                    Toques--;
                    if (Toques <= 0)
                    {
                        Bc.isTrigger = true;
                        StopCoroutine("DestruyeDelay");
                        Destroy(ParticleBClon);
                        ContItems = 0;
                        LaunchItems();
                    }

                    else
                    {
                        Rb.AddForce(new Vector2(Fuerza * Trayectoria * Time.deltaTime, 0));
                    }
                }
                break;

            // "Bidon" ignores collisions entirely.
            case "Bidon":
                break;

            default:

                // A thrown object hitting a non-player bursts into items when TiraItems is set,
                // and otherwise is simply destroyed. Lanza is cleared first in both cases.
                if (!collision.gameObject.tag.Contains("Player") && Lanza == true && TiraItems == true)
                {
                    Lanza = false;
                    Destroy(ParticleBClon);
                    ContItems = 0;
                    LaunchItems();
                }

                else if (!collision.gameObject.tag.Contains("Player") && Lanza == true)
                {
                    Lanza = false;
                    Destroy(gameObject);
                }
                break;
        }   
    }

    /// <summary>
    /// While thrown, any non-enemy trigger reverses its direction and, for "Bola" types, which alone
    /// have a particle trail, the trail's facing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Lanza == true && !collision.gameObject.tag.Contains("Enemigo"))
        {
            Trayectoria *= -1;
            // This replaces the whole velocity, so vertical motion is zeroed. With a 0.02 delta
            // and Trayectoria 1, 1000 × 1 × 0.02 gives 20 units per second to the right.
            Rb.velocity = new Vector2(1000*Trayectoria*Time.deltaTime,0);
            if (TipoBola.Contains("Bola"))
			ParticleBClon.transform.localScale = new Vector3(-ParticleBClon.transform.localScale.x, ParticleBClon.transform.localScale.y, ParticleBClon.transform.localScale.z);
		}
    }

    void Update()
    {
        if (Cogido == false)
        {
            // The condition is true unless this object is the player's GResto and the player is
            // crouching. Only in that case is the current sorting order kept.
            if(PScript.GResto != this.gameObject || (PScript.GResto==this.gameObject && PScript.Agachado==false))
            {
                Sr.sortingOrder = LayerDefault;
            }
        }

        if (Sigue == true)
        {
            // Facing from EvaluaGiro mirrors Temx, so the object stays on the player's front side.
            Vector2 Pos =new Vector2 (PlayerClon.transform.position.x + Temx * PScript.EvaluaGiro, PlayerClon.transform.position.y + Tem) ;
            transform.position =Pos;
        }

        else if(Lanza==true && TipoBola.Contains("Bola"))
        {
			// Only "Bola" types created a trail in LanzaF, so only they move it.
			ParticleBClon.transform.position = this.gameObject.transform.position;
		}

        if (TipoBola == "BolaWZ1Des" && Corre == true)
        {
            // After conversion, the object bursts as soon as its horizontal speed is exactly zero.
            if (Rb.velocity.x == 0)
            {
                Corre = false;
                Bc.isTrigger = true;
                StopCoroutine("DestruyeDelay");
                Destroy(ParticleBClon);
                ContItems = 0;
                LaunchItems();
            }
        }
    }
}
