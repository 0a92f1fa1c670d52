using UnityEngine;

/// <summary>
/// Controls a worm enemy. After a 2-second delay it walks at a constant speed and reverses at
/// walls, which DetectorGus reports. It attacks on a random timer, but only while facing the
/// configured side. Bullets play a hit animation and Toque subtracts the player's damage, so death
/// comes when Vidas drops to 0 or below. Attack timing cycles: SorteoAtaque schedules IniciaAtaque,
/// the animator shows AtaqueGus through Ataca, and AtaqueGus.FinAtaque calls SorteoAtaque again.
/// </summary>
public class Gusano : MonoBehaviour
{
    Rigidbody2D Rb;
    BoxCollider2D Bc;
    public Animator Animacion;
    [SerializeField] PlayerWalking PScript;
    [SerializeField] Chorro ChorroScript;
    int Vidas;
    [SerializeField] float Speed;
    [SerializeField] float DefaultSpeed;
    float TurboSpeed;
    [SerializeField] GameObject[] Items;
    GameObject ItemClon;
    [SerializeField] GameObject PlayerClon;
    bool Muerte;
    [SerializeField] GameObject Herida;
    int RotacionZ;
    [SerializeField] GameObject AtaqueGus;
    [SerializeField] bool Right;
    [SerializeField] bool Left;
    [SerializeField] float Tmaxim;
    [SerializeField] float Tminim;
    [SerializeField] float AtackTime;
    public bool Gira;
    [SerializeField] int ItemL;

    private void Start()
    {
        Gira = true;
        RotacionZ = -6;
        Muerte = false;
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerWalking>();
        Rb = this.gameObject.GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
        Animacion = GetComponent<Animator>();
        Animacion.speed = 0f;
        TurboSpeed = 4;
        Vidas = 2;
        // The Inspector value is negated once here; a positive DefaultSpeed therefore starts the
        // worm moving left.
        DefaultSpeed = DefaultSpeed*-1;
        Animacion.SetInteger("Vida", Vidas);
        Herida.gameObject.SetActive(false);
        AtaqueGus.gameObject.SetActive(false);
        // Speed stays 0 and the animator frozen until DelayedStart runs 2 seconds later.
        Invoke("DelayedStart", 2);

        // With neither Right nor Left set, no attack is ever scheduled.
        if(Right == true || Left == true)
        {
            SorteoAtaque();

        }
    }

    void DelayedStart()
    {
        Arranca();
        Animacion.speed = 1;
    }

    public void SorteoAtaque()
    {
        // Random.Range with floats picks a time between Tminim and Tmaxim, both inclusive.
        AtackTime = Random.Range(Tminim, Tmaxim);
        Invoke("IniciaAtaque", AtackTime);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Bullet"))
        {
            Animacion.SetBool("Toque", true);
            Animacion.Play("GusanoToque", -1, 0f);
        }
    }

    public void IniciaAtaque()
    {
        // Attacks only when facing the chosen side (Right with Gira false, or Left with Gira
        // true); otherwise it rolls a new delay and tries again.
        if((Right == true && Gira == false) || (Left == true && Gira == true))
        {
            Animacion.SetBool("Ataque", true);
            Animacion.Play("Ataque", -1, 0f);
            Animacion.SetBool("Walking", false);
        }
        else
        {
            SorteoAtaque();
        }

    }
    public void Ataca()
    {
        AtaqueGus.gameObject.SetActive(true);
    }
    public void DetectaMuro()
    {
        // Reversing flips speed, sprite scale, the ±6 degree tilt and the Gira facing flag
        // together, so all of them stay consistent.
        DefaultSpeed = DefaultSpeed * -1;
        RotacionZ *= -1;
        Speed = DefaultSpeed;
        this.gameObject.transform.rotation = Quaternion.Euler(0, 0, RotacionZ);
        this.gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);

        if (Gira == true)
        {
            Gira = false;
        }
        else
        {
            Gira = true;
        }

    }
    public void Arranca()
    {
        Speed = DefaultSpeed;
        Animacion.SetBool("Toque", false);
        Animacion.SetBool("Walking", true);
    }
    public void ParaSpeed()
    {
        Speed = 0;
    }
    public void Para()
    {
        Speed = 0;
        Animacion.speed = 0f;
    }
    public void ReanudaAnimacion()
    {
        Speed = DefaultSpeed;
        Animacion.speed = 1;
    }
    public void Toque()
    {
        ChorroScript.ToqueChorro();
        Speed = 0;
        // With 2 lives and Damage 1, the first hit leaves 1 and shows the wound; the second leaves
        // 0 and runs the death branch.
        Vidas -= PScript.Damage;
        Animacion.SetBool("Walking", false);
        Animacion.SetInteger("Vida", Vidas);
        Animacion.SetBool("Toque", true);
        // Muerte keeps the death steps from running twice. Turning off physics and making the
        // collider a trigger stops further collisions, and cancelling IniciaAtaque stops any
        // pending attack.
        if (Vidas <= 0 && Muerte == false)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            Herida.gameObject.SetActive(false);
            ItemLaunch(ItemL);
            Muerte = true;
            Rb.simulated = false;
            Bc.isTrigger = true;
            CancelInvoke("IniciaAtaque");
        }
        else
        {
            Herida.gameObject.SetActive(true);
            
        }
    }
    void ItemLaunch(int ItemN)
    {
        // An ItemL of -1 or lower means the worm drops nothing.
        if (ItemN > -1)
        {
            ItemClon = Instantiate(Items[ItemN], gameObject.transform.position, Quaternion.identity);
        }
    }

    private void FixedUpdate()
    {
        // Velocity is replaced on every physics step, so vertical velocity is always 0. Inside
        // FixedUpdate, Time.deltaTime equals the fixed timestep.
        Rb.velocity = new Vector2(Speed * Time.deltaTime, 0);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
