/*
 * A pickup item. On Start it may schedule its own timed removal, finds the Player and the Main
 * audio source, and, if isLaunched is set, pushes itself with a force taken from the VelX and VelY
 * tables. CaracteristicasItem applies the item's effect to PlayerMainScript according to
 * NameObject, plays a sound and removes the item with a particle burst. A hit by a Bullet, or by
 * an Explosion while RompeTrue is set, breaks the item instead: it cancels the timers, changes its
 * layer and tag, plays Roto and removes itself three seconds later.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    PlayerMainScript PScript;
    GameObject PlayerClon;
    [SerializeField]
    GameObject Particula;
    GameObject ParticulaClon;

    Rigidbody2D Rb;
    BoxCollider2D Bc;

    [SerializeField]
    int MyNumber;

    [SerializeField]
    int[] VelY;        //BALANCE
    [SerializeField]
    int[] VelX;        //BALANCE

    [SerializeField]
    int Puntuacion;
    [SerializeField]
    int Duracion;  //BALANCE
    int Speed;
    int Altura;
    Animator Animacion;

    [SerializeField]
    bool isLaunched;
    public bool FixedAltura;
    [SerializeField]
    bool isLimited;
    [SerializeField]
    bool RompeTrue;

    [SerializeField]
    string NameObject;

    AudioSource MelodiaSource;
    [SerializeField]
    AudioClip SquishAudio;
    [SerializeField]
    AudioClip CrashAudio;

    // Start is called before the first frame update
    void Start()
    {
        if (isLimited)
        {
            Invoke("DestroyGo", Duracion);
            // Blinking starts three seconds before removal. With Duracion 10, Parpadea runs at 7 s
            // and DestroyGo at 10 s.
            Invoke("Parpadea", Duracion - 3);
        }
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerMainScript>();

        MelodiaSource = GameObject.Find("Main").GetComponent<AudioSource>();

        Bc = GetComponent<BoxCollider2D>();
        Rb = GetComponent<Rigidbody2D>();
        Animacion = GetComponent<Animator>();
        if (FixedAltura == false)
        {
            Altura = Random.Range(0, VelY.Length);
            // Speed indexes VelX and is 0, 1 or 2, so VelX needs at least three entries. Altura is
            // any VelY index, or 0 when FixedAltura is set.
            Speed = Random.Range(0, 3);
        }
        else 
        {
            Altura = 0;
            Speed = Random.Range(0, 3);
        }
        if (isLaunched)
        {
            Launch(VelX[Speed], VelY[Altura]);
        }
    }
    void TriggerOut()
    {
        Bc.isTrigger = false;
    }
    void AlphaObject()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
    }
    void DestroyGo()
    {
        ParticulaClon = Instantiate(Particula, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
    void Parpadea()
    {
        Animacion.SetBool("Disp", true);
    }
    public void CaracteristicasItem()
    {
        CancelInvoke("DestroyGo");
        CancelInvoke("Parpadea");
        switch (NameObject)
        {
            case "ItemPistola":
                // When Arma is not 0, the pistol is not equipped and only ArmaAnterior is set to
                // 1. Otherwise CambioArma equips it, the ammo label is cleared and firing is
                // enabled.
                if (PScript.Arma != 0)
                {
                    PScript.ArmaAnterior = 1;
                }
                else
                {
                    PScript.CambioArma(MyNumber, 1);

                    PScript.AmmoText.text = string.Empty;
                    PScript.FireOn = true;
                }

                break;

            case "ItemEscopeta":
                PScript.Municion[2] += 5;
                // When Arma is 3, the shotgun is only recorded in ArmaAnterior. Otherwise the
                // current weapon is saved in ArmaAnterior before CambioArma switches.
                if (PScript.Arma == 3)
                {
                    PScript.ArmaAnterior = 2;
                }
                else
                {
                    PScript.ArmaAnterior = PScript.Arma;
                    PScript.CambioArma(MyNumber, PScript.ArmaAnterior);
                    PScript.FireOn = true;
                }

                PScript.ItemsCont[2] = true;
                break;

            case "ItemMetralleta":
                PScript.Municion[4] += 12;
                if (PScript.Arma == 3)
                {
                    PScript.ArmaAnterior = 4;
                }
                else
                {
                    PScript.ArmaAnterior = PScript.Arma;
                    PScript.CambioArma(MyNumber, PScript.ArmaAnterior);
                    PScript.FireOn = true;
                }
                PScript.ItemsCont[4] = true;
                break;

            case "ItemRecarga":
                PScript.CogePower(0,1, 0);
                PScript.SpeedBarra(0.15f);
                PScript.ItemsCont[3] = true;
                break;
            case "ItemSpeed":
                PScript.CogePower(1, 0, 0);
                PScript.SpeedFunction();
                PScript.ItemsCont[5] = true;
                break;

            case "ItemCoin1":
                PScript.SumaPuntos(Puntuacion);
                break;

            case "ItemMun":
                PScript.Municion[2] += 5;
                // The label is refreshed only when Arma is 2, the slot whose count Municion[2]
                // holds.
                if (PScript.Arma == 2)
                {
                    PScript.AmmoText.text = "x" + PScript.Municion[2].ToString();
                }
                break;

        }
        MelodiaSource.PlayOneShot(SquishAudio, 1f);
        DestroyGo();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Bullets always break the item, but explosions break it only while RompeTrue is set, and
        // the flag is cleared at once.
        if ((collision.gameObject.tag.Contains("Bullet"))||(collision.gameObject.tag.Contains("Explosion")&& (RompeTrue)))
        {
            RompeTrue = false;
            MelodiaSource.PlayOneShot(CrashAudio, 1f);
            CancelInvoke("DestroyGo");
            CancelInvoke("Parpadea");
            gameObject.layer = LayerMask.NameToLayer("SoloPlataforma");
            // With the tag cleared, any check on this object's tag no longer matches it during the
            // three-second break.
            gameObject.tag = "Untagged";
            Animacion.SetBool("Roto", true);
            Invoke("DestroyGo", 3f);
            Invoke("AlphaObject", 1.5f);
        }
    }
    void Launch(int XF, int YF)
    {
        Rb.AddForce(new Vector2(XF, YF));
    }
    void Update()
    {

    }
}
