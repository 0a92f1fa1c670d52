/*
 * Controls a jelly enemy that hops sideways with physics impulses and turns at walls. When hit by
 * a bullet it dies, counts the kill on the player and can drop a key icon. Animation speed gates
 * the hop: Salta freezes the animator mid-jump and landing on a platform resumes it. Desaparece
 * and TiraItem spawn remains and drops from prefab arrays.
 */
using UnityEngine;

public class Gelatina : MonoBehaviour
{
    PlayerMainScript PScript;
    DetectorAgarre DetAg;
    Main MainScript;
    Animator Animacion;
    Rigidbody2D Rb;
    BoxCollider2D Bc;
    [SerializeField] GameObject ParticleSangre;
    GameObject ParticleClon;
    [SerializeField] GameObject[] ItemsArray;
    GameObject ItemRClon;
    [SerializeField] GameObject RestoDef;
    GameObject RestoDefClon;
    [SerializeField] GameObject RestoBola;
    GameObject RestoBolaClon;
    [SerializeField] GameObject IconoLlave;
    GameObject IconoLlaveClon;
    [SerializeField] bool isGrounded;
    int Velocidad;
    int TempIcon;
    [SerializeField] int[] IconProb;
    public string Terreno;
    [SerializeField] bool GiraBool;
    bool GiraCan;
    public bool RandomItem;
    bool GiraDelay;
    SpriteRenderer Sr;

    private void Awake()
    {
        Sr = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();
        MainScript = GameObject.Find("Main").GetComponent<Main>();
        Animacion = GetComponent<Animator>();
        Rb = GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
        // Each jelly takes the next sorting order from Main's shared counter, so later-spawned
        // jellies draw on top of earlier ones.
        Sr.sortingOrder = MainScript.Layers;
        MainScript.Layers++;
        Animacion.speed = 0f;
        isGrounded = true;
        Velocidad = -100;
        // Movement stays frozen (animator speed 0) until Main's DelayInicio seconds have passed;
        // Prologo sets this to 0 to start at once.
        Invoke("InicioDelay", MainScript.DelayInicio);
        GiraCan = true;
        GiraDelay = true;
    }

    void InicioDelay()
    {
       
            // A serialized GiraBool of true makes the jelly face and move the other way from the
            // start.
            if(GiraBool == true)
            {
                Gira();
            }
            Animacion.speed = 1f;
            Animacion.SetBool("Start", true);
        
        
        
    }
    public void Reanuda()
    {
        Animacion.speed = 1.8f;
    }
    public void Salta()
    {
        // Velocidad is only ever ±100, so each hop is a horizontal push of 100 and an upward push
        // of 200. The animator stays frozen until a Platform or Raycast landing calls Reanuda.
        Rb.AddForce(new Vector2(Velocidad, 200));
        Animacion.speed = 0f;
    }
    void Gira()
    {
        if (GiraBool == true)
        {
            this.gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
            GiraBool = false;
        }
        else
        {
            this.gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
            GiraBool = true;
        }

        // Turning flips both the sprite and the sign of the hop force; with a start of -100, one
        // turn gives +100.
        Velocidad = Velocidad * -1;
    }

    public void OffsetCollider(int Num)
    {
        if(Num == 0)
        {
            Bc.offset = new Vector2(0, 0.05f);
            Bc.size = new Vector2(0.1631822f, 0.1811769f);
        }
        else
        {
            Bc.offset = new Vector2(0, 0);
            Bc.size = new Vector2(0.1631822f, 0.09172369f);
        }

        GiraCan = true;
    }

    private void GiraFunctionDelay()
    {
        GiraDelay = true;
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Muro"))
        {
            // GiraCan and GiraDelay must both be true. GiraDelay is cleared here and restored 2
            // seconds later, which allows at most one wall turn every 2 seconds even while the
            // jelly stays pressed to the wall.
            if(GiraCan == true && GiraDelay == true)
            {
                GiraDelay = false;
                Invoke("GiraFunctionDelay", 2);
                Gira();

            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Records the tag of the last object touched, whatever it is.
        Terreno = collision.gameObject.tag;

        if (collision.gameObject.tag.Contains("Platform") || collision.gameObject.tag.Contains("Raycast"))
        {
            isGrounded = true;
            Reanuda();
        }

        if (collision.gameObject.tag.Contains("Muro"))
        {
            if(GiraCan == true && GiraDelay == true)
            {
                GiraDelay = false;
                Invoke("GiraFunctionDelay", 2);
                Gira();
            }
        }


        if (collision.gameObject.tag.Contains("Bullet"))
        {
            
            // Ignores further contacts with this bullet, then drops the tag and changes the layer
            // so later tag-based checks no longer treat the jelly as a target.
            Physics2D.IgnoreCollision(Bc, collision.gameObject.GetComponent<BoxCollider2D>());
            this.gameObject.tag = "Untagged";
            this.gameObject.layer = LayerMask.NameToLayer("SoloPlayer");
            Vector2 TempPos = new Vector2(transform.position.x, transform.position.y + 1);
            ParticleClon = Instantiate(ParticleSangre, TempPos, Quaternion.identity);
            Animacion.SetBool("Muerte", true);
            Animacion.SetBool("Start", false);
            Animacion.speed = 1f;
            PScript.SumaMuerte();
            // Equality means the key icon spawns only on the kill that brings Muertes exactly to
            // ObjetivoStage.
            if (PScript.Muertes == PScript.ObjetivoStage)
            {
                IconoLlaveClon = Instantiate(IconoLlave, gameObject.transform.position, Quaternion.identity);
            }
            // Assigning constraints replaces all earlier ones: only X is frozen, so the dying
            // jelly can still fall.
            Rb.constraints = RigidbodyConstraints2D.FreezePositionX;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if(collision.gameObject.tag.Contains("Platform") || collision.gameObject.tag.Contains("Raycast"))
        {
            isGrounded = false;
        }
    }
    public void TiraItem()
    {
        if (RandomItem == true)
        {
            // IconProb holds indices into ItemsArray, so repeats weight the draw. For example, {0,
            // 0, 1} gives item 0 two times in three.
            TempIcon = Random.Range(0, IconProb.Length);
            ItemRClon = Instantiate(ItemsArray[IconProb[TempIcon]], transform.position, Quaternion.identity);
            ItemRClon.gameObject.GetComponent<Item>().FixedAltura = true;
        }
        else
        {
            ItemRClon = Instantiate(ItemsArray[0], transform.position, Quaternion.identity);
            ItemRClon.gameObject.GetComponent<Item>().FixedAltura = true;
        }

    }
    /// <summary>
    /// Spawns a ground remnant only if the jelly is grounded, and always spawns a ball remnant that
    /// faces the same way. It passes the first three ItemsArray prefabs to that remnant's
    /// DetectorAgarre, then removes the jelly; ItemsArray needs at least three entries.
    /// </summary>
    void Desaparece()
    {
        if(isGrounded == true)
        {
            RestoDefClon = Instantiate(RestoDef, transform.position, Quaternion.identity);
        }

        RestoBolaClon = Instantiate(RestoBola, gameObject.transform.position, Quaternion.identity);

        if (GiraBool == true)
        {
            RestoBolaClon.transform.localScale = new Vector2(-RestoBolaClon.transform.localScale.x, RestoBolaClon.transform.localScale.y);
        }
        DetAg = RestoBolaClon.GetComponent<DetectorAgarre>();

        for(int x = 0; x < 3; x++)
        {
            DetAg.IconosLaunch[x] = ItemsArray[x];
        }
       
        Destroy(gameObject);
    }
    // Update is called once per frame
    private void Update()
    {

    }
}
