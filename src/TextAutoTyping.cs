using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types an intro dialogue line by line into two sliding panels and hands control to RemoteIntro.
/// Start hides the GUI canvas and resets the counters. When a panel slid in by DespliegaF reaches
/// its stop, Update starts typing. ButtonNext finishes or advances lines until NumeroTexto reaches
/// Corte, then calls Ri.Paso0. A panel returning to its rest position also calls Ri.Paso0.
/// </summary>
public class TextAutoTyping : MonoBehaviour
{
    [SerializeField]
    private Text[] Conv;
    [SerializeField]
    private RemoteIntro Ri;
    [SerializeField]
    private GameObject[] Desplegable;
    public GameObject ConvPlayerObject;
    public GameObject ConvBossObject;
    [SerializeField]
    private GameObject GuiObject;
    [SerializeField]
    private GameObject Controles;
    [SerializeField]
    private int[] Turno;
    public int NumeroTexto;
    public string[] ConversationText = new string[70];
    [SerializeField]
    private bool TextoPara;
    [SerializeField]
    private bool[] Despliega;
    [SerializeField]
    private bool Pliega;
    public bool NextTrue;
    public bool Automatiza;
    public int Corte;
    public int LanguageNum;
    [SerializeField]
    private AudioSource MelodiaSource;
    [SerializeField]
    private AudioClip TypeAudio;
    // Start is called before the first frame update
    void Start()
    {
        GuiObject.GetComponent<Canvas>().enabled = false;
        TextoPara = false;
        Despliega[0] = false;
        Despliega[1] = false;
        Pliega = false;
        NumeroTexto = 0;
        NextTrue = false;
        Corte = 1;
    }


    public void ButtonNext()
    {
        if (NextTrue)
        {
            // Unlike TextAutoGeneric, this never slides a panel in from ButtonNext. Lines simply
            // type in whichever Conv the speaker index picks.
            if (Corte != NumeroTexto)
            {
                if (!TextoPara)
                {
                    Siguiente();
                }
                else if (TextoPara)
                {
                    TextoPara = false;
                    // A string-based StopCoroutine only halts coroutines started with the same
                    // string, as Siguiente does.
                    StopCoroutine("Generate");
                    MelodiaSource.Stop();
                    Conv[Turno[NumeroTexto]].text = ConversationText[NumeroTexto];
                    // After the skip, the full line shows and the index moves on. The next press
                    // then starts the following line.
                    NumeroTexto++;
                }

            }
            else if (Corte == NumeroTexto)
            {
                Ri.Paso0();
            }
                        
        }
    }
    public void Siguiente()
    {
        Conv[Turno[NumeroTexto]].text = string.Empty;
        StartCoroutine("Generate");
        MelodiaSource.clip = TypeAudio;
        MelodiaSource.Play();
        TextoPara = true;
    }
    public void InicioDespliega()
    {

    }
    /// <summary>
    /// No call inside this class starts DespliegaF. As an IEnumerator, it only runs when passed to
    /// StartCoroutine.
    /// </summary>
    public IEnumerator DespliegaF(int Turno, int Vel, float TimeI)
    {
        yield return new WaitForSeconds(TimeI);
        Conv[Turno].text = string.Empty;
        // Velocity scales with the fixed physics step, so slide speed does not vary with frame
        // rate.
        Desplegable[Turno].GetComponent<Rigidbody2D>().velocity = new Vector2(Vel * 750 * Time.fixedDeltaTime, 0);
        Pliega = true;
    }
    IEnumerator Generate()
    {
        foreach (char letter in ConversationText[NumeroTexto].ToCharArray())
        {
            Conv[Turno[NumeroTexto]].text += letter;
            yield return new WaitForSeconds(0.06f);
            // The line counts as finished when the typed text matches it in full. TextoPara is
            // then cleared, so the next press starts a new line instead of skipping.
            if (Conv[Turno[NumeroTexto]].text == ConversationText[NumeroTexto])
            {
                MelodiaSource.Stop();
                TextoPara = false;
                NumeroTexto++;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Panel 0 rests at -202.8 and moves right. Crossing -2.6 while not yet marked out snaps it
        // in place and starts typing.
        if(Desplegable[0].transform.localPosition.x > -2.6f && !Despliega[0])
        {
            Desplegable[0].GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            Desplegable[0].transform.localPosition = new Vector2(-2.6f, 0f);
            NextTrue = true;
            Pliega = false;
            Despliega[0] = true;
            Siguiente();
        }
        else if (Desplegable[0].transform.localPosition.x < -202.8f && Despliega[0])
        {
            Desplegable[0].GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            Desplegable[0].transform.localPosition = new Vector2(-202.8f, 0f);
            Pliega = false;
            Despliega[0] = false;
            // A panel reaching its rest stop ends this dialogue, so control goes to RemoteIntro.
            Ri.Paso0();
        }

        // Panel 1 mirrors panel 0, arriving when x drops below 0.6 and resting at 200.6.
        if (Desplegable[1].transform.localPosition.x < 0.6f && !Despliega[1])
        {
            Desplegable[1].GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            Desplegable[1].transform.localPosition = new Vector2(0.6f, 0f);
            NextTrue = true;
            Despliega[1] = true;
            Pliega = false;
            Siguiente();
        }
        else if (Desplegable[1].transform.localPosition.x > 200.6f && Despliega[1])
        {
            Desplegable[1].GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            Desplegable[1].transform.localPosition = new Vector2(200.6f, 0f);
            Pliega = false;
            Despliega[1] = false;
            Ri.Paso0();
        }
    }
}
