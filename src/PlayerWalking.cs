/*
 * Controls the player from CrossPlatformInput axes and buttons plus the space key. FixedUpdate
 * handles facing, walking, crouching and the weapon height. It sets the velocity from Speed and
 * JumpForce, and starts either a jump or a drop through a platform. Update fires shots, spawning a
 * bullet and a muzzle flash, switches the ground detector out of trigger mode when falling, and
 * keeps increasing Gravity while airborne. Layers is a sorting-order counter that each EnemyMain
 * takes from when it starts. Damage is what EnemyMain subtracts on each hit.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using UnityEngine.UI;

public class PlayerWalking : MonoBehaviour
{
    private Rigidbody2D rb;
    public Animator Animacion;

    private float moveHorizontal; 
    [SerializeField] private float Speed; 
    [SerializeField] private float SpeedInicial;
    [SerializeField] public float SpeedFix; 

    [SerializeField] private float JumpForce; 
    public bool WalkOn;
    public bool JumpOn;
    public bool FireOn;
    [SerializeField] private float JumpTime;
    [SerializeField] private float JumpFix;
    private bool isAlive;

    public float Gravity; 
    public bool isGrounded;
    public float VerticalAcceleration;
    public float VerticalAccelerationFix;
    private bool JumpUp;
    [SerializeField] private ButtonHandler JumpScript;
    [SerializeField] private ButtonHandler FireScript;

    [SerializeField] GameObject Detector;
    private BoxCollider2D BcDetector;
    [SerializeField] private Detector DetectorScript;
    [SerializeField] private Pistola PistolaScript;
    public float V;
    public bool Gira;
    /// <summary>
    /// This counter is reset to 5 in Awake, before enemies draw their sorting orders from it in
    /// their Start.
    /// </summary>
    public int Layers=5;

    public bool[] ItemsCont;
    public float ShotTime;
    [SerializeField] float ShotTimeFix;

    public int Arma;
    public bool AnimaArmas;
    public GameObject[] ArmasArray;

    public int Damage;
    public bool ExplosionEscopetaOn;
    [SerializeField] GameObject Bala;
    [SerializeField] GameObject BalaPrefab;
    public float TrayectoriaBala;
    public float AlturaArma;

    [SerializeField]private string Terreno;
    [SerializeField] private GameObject GameOverCartel;
    private GameObject ControlesClon;

    public GameObject DetectorMuro;
    public int Score;
    public int Municion;

    [SerializeField] GameObject Bang;
    private GameObject BangClon;

    [SerializeField] Barra BarraClon;
    [SerializeField] GameObject[] ArrayIconsAmmo;
    [SerializeField] GameObject[] ArrayItems;

    public Text AmmoText;
    public GameObject Infinite;
    private float DistBang;

    [SerializeField] AudioSource MelodiaSource;
    [SerializeField] AudioClip[] ShotAudio;

    void Awake()
    {
        // Forces a 1280 by 720 full-screen resolution.
        Screen.SetResolution(1280, 720, true);
        ControlesClon= GameObject.Find("Controles");
        Layers = 5;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Animacion = GetComponent<Animator>();

        Infinite.gameObject.SetActive(false);

        Municion = 0;
        isAlive = true;
        
        Speed = 0;
        WalkOn = true;
        JumpOn = true;
        FireOn = false;
        JumpForce = 0;
        JumpUp = true;
        JumpForce = 0;
        AnimaArmas = false;
        Arma = 0;

        // A bullet speed of +25 means facing right. FixedUpdate switches it to -25 when the player
        // turns left.
        TrayectoriaBala = 25;

        SpeedFix = SpeedInicial;
        ShotTime = ShotTimeFix;
        VerticalAcceleration = VerticalAccelerationFix;

        BcDetector = Detector.GetComponent<BoxCollider2D>();
        Animacion.SetBool("Aterriza", false);

        AmmoText.text = string.Empty;

        Gira = false;
        ArrayIconsAmmo[Arma].gameObject.SetActive(true);
    }

    /// <summary>
    /// This hides the old weapon and its ammo icon before showing the new ones. The Infinite marker
    /// is hidden when leaving weapon 1.
    /// </summary>
    public void CambioArma(int ArmaF)
    {
        if (Arma == 1)
        {
            Infinite.gameObject.SetActive(false);
        }

        ArmasArray[Arma].SetActive(false);
        ArrayIconsAmmo[Arma].gameObject.SetActive(false);

        ArmasArray[ArmaF].SetActive(true);
        Arma = ArmaF;
        ArrayIconsAmmo[Arma].gameObject.SetActive(true);
        AmmoText.text = "x"+Municion;
    }

    public void JumpStop()
    {
        JumpForce = 0;
    }

    /// <summary>
    /// Invoked 0.3 seconds after a drop-through, so the ground detector is back once the player has
    /// passed the platform.
    /// </summary>
    private void TriggerFalse()
    {
        Detector.gameObject.SetActive(true);
    }
    public void AterrizaFalse()
    {
        Animacion.SetBool("Aterriza", false);
        WalkOn = true;
    }
    public void AterrizaTrue()
    {
        Animacion.SetBool("Aterriza", true);
        WalkOn = false;
    }
    /// <summary>
    /// With no ammo left, this switches to weapon 1 with damage 1 and a large count shown by the
    /// Infinite marker. In every case it then starts the bar animation.
    /// </summary>
    public void InvokeShotOn()
    {
        if (Municion < 1)
        {
            CambioArma(1);
            Infinite.gameObject.SetActive(true);
            AmmoText.text = string.Empty;
            AlturaArma = 1.3f;
            Municion =100000000;
            Damage = 1;
        }
        BarraClon.Animacion2.SetBool("Barra", true);
    }
    public void SpeedBarra(float SpeedAB)
    {
        // The speed keeps growing until it reaches 2 or more. For example, 1.9 plus 0.5 gives 2.4,
        // after which further calls do nothing.
        if (BarraClon.Animacion2.speed < 2)
        {
            BarraClon.Animacion2.speed += SpeedAB;
        }
    }
    public void SoundRecarga()
    {
        MelodiaSource.PlayOneShot(ShotAudio[3], 0.7f);
    }
    /// <summary>
    /// Update clears FireOn after each shot, so every call allows one shot.
    /// </summary>
    public void DisparoOn() {FireOn = true; }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The first test compares the whole tag, so "EnemigoBullet" does not kill through it.
        // Clearing isAlive stops walking and jumping, shows the game-over panel, and hides the
        // controls canvas.
        if(collision.gameObject.tag=="Enemigo"|| collision.gameObject.tag.Contains("Explosion"))
        {
            print("Dead");
            isAlive = false;
            GameOverCartel.gameObject.SetActive(true);
            ControlesClon.GetComponent<Canvas>().enabled = false;
        }
    }
    /// <summary>
    /// Holds the tag of the last trigger overlapped, which the drop-through check reads.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision){ Terreno = collision.gameObject.tag; }

    private void FixedUpdate()
    {
        // Gravity is applied every step. Update keeps increasing it while isGrounded is false.
        rb.gravityScale = Gravity;

        // A vertical value of -0.8 or below means crouching, which blocks walking either way. The
        // sprite only flips when the direction changes. Gira, TrayectoriaBala and the muzzle-flash
        // offset DistBang follow the facing.
        if (CrossPlatformInputManager.GetAxis("Horizontal") > 0 && CrossPlatformInputManager.GetAxis("Vertical") > -0.8  && isAlive)
        {
            if (Gira==true)
            {
                gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
                Gira = false;
                TrayectoriaBala = 25;
                DistBang = 0;
            }
            // WalkOn is false between AterrizaTrue and AterrizaFalse, so during a landing the
            // player turns but does not walk.
            if (WalkOn == true)
            {
                Animacion.SetBool("Walking", true);
                Speed = SpeedFix;
            }
        }

        else if (CrossPlatformInputManager.GetAxis("Horizontal") < 0 && CrossPlatformInputManager.GetAxis("Vertical") > -0.8 && isAlive)
        {
            if (Gira == false)
            {
                gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
                Gira = true;
                TrayectoriaBala = -25;
                DistBang = -3.3f;
            }
            if (WalkOn == true)
            {
                Animacion.SetBool("Walking", true);
                Speed = -SpeedFix;
            }
        }

        else {
            Animacion.SetBool("Walking", false);
            Speed = 0; }

        if (CrossPlatformInputManager.GetAxis("Vertical") < -0.8)
        {
            // The animator flag makes sure the 0.23 change is applied once on entering a crouch
            // and undone once on leaving it.
            if (Animacion.GetBool("Agacha") == false)
            {
                Animacion.SetBool("Agacha", true);
                AlturaArma -= 0.23f;
            }
        }

        else
        {
            if (Animacion.GetBool("Agacha") == true)
            {
                Animacion.SetBool("Agacha", false);
                AlturaArma += 0.23f;
            }                
        }

        // The velocity is replaced every step. For example, a Speed of 250 with a 0.02 step moves
        // 5 units per second. JumpForce stays in effect until JumpStop resets it to 0.
        Vector3 velocity = new Vector3(((moveHorizontal+Speed) * Time.deltaTime), (JumpForce*Time.deltaTime), 0);
        rb.velocity = velocity;

        if (CrossPlatformInputManager.GetButton("Jump") || Input.GetKeyDown("space"))
        {
            // JumpOn and JumpScript.Up are both cleared once a jump starts, so holding the button
            // does not repeat it.
            if (JumpOn == true && JumpScript.Up && isAlive)
            {
                if (CrossPlatformInputManager.GetAxis("Vertical") < -0.8)
                {
                    // Down plus jump only acts on terrain whose tag contains both "Platform" and
                    // "Down". It turns the ground detector off for 0.3 seconds so the player falls
                    // through.
                    if(Terreno.Contains("Platform") && Terreno.Contains("Down") )
                    {
                        JumpOn = false;
                        JumpScript.Up = false;
                        isGrounded = false;
                        Detector.gameObject.SetActive(false);
                        Invoke("TriggerFalse", 0.3f);
                        Animacion.SetBool("Down", true);
                    }

                    else
                    {

                    }
                }

                else
                {
                    // A normal jump puts the detector in trigger mode, presumably so the player
                    // can rise through platforms, and sets the upward force to JumpFix.
                    isGrounded = false;
                    DetectorScript.EnableTrigger(true);
                    JumpScript.Up = false;
                    JumpOn = false;
                    JumpForce = JumpFix;
                    Animacion.SetBool("Down", true);
                }
            }
        }
    }

void Update ()
    {
        // Both FireOn and FireScript.Up are cleared after a shot, so each shot needs both to be
        // re-armed. Municion drops even on weapon 1, and the ammo text only shows for weapons
        // above 1.
        if (CrossPlatformInputManager.GetButton("Fire1") && FireOn == true && FireScript.Up == true)
        {
            Municion--;
            MelodiaSource.PlayOneShot(ShotAudio[Arma], 0.7f);
            if (Arma > 1) { AmmoText.text = "x" + Municion; } else { AmmoText.text = string.Empty; }

            ExplosionEscopetaOn = true;
            AnimaArmas = true;
            FireScript.Up = false;
            FireOn = false;

            // The bullet spawns AlturaArma above the player, which crouching lowers. The flash
            // spawns DistBang to the side.
            Vector2 posicion = new Vector2(gameObject.transform.position.x, transform.position.y + AlturaArma);
            Bala = Instantiate(BalaPrefab, posicion, Quaternion.identity);

            Vector2 posicion2 = new Vector2(gameObject.transform.position.x + DistBang, transform.position.y);
            BangClon = Instantiate(Bang, posicion2, Quaternion.identity);

            Bala.gameObject.transform.position = posicion;
        }
        V = rb.velocity.y;

        // Once falling faster than 0.5 units per second, the detector leaves trigger mode so it
        // can land on platforms again.
        if (rb.velocity.y < -0.5f && BcDetector.isTrigger == true)
        {
            DetectorScript.EnableTrigger(false);
        }

        if (isGrounded == false)
        {
            // This grows once per frame, not per physics step. For example, 0.1 per frame at 60
            // frames per second adds 6 each second.
            Gravity += VerticalAcceleration;
        }
    }
}
