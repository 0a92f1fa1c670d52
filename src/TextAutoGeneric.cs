using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a two-speaker dialogue in sliding panels. Enabling the object slides in the first
/// speaker's panel. Update watches each panel's x position, snaps it to its end stop and, on
/// arrival, sets NextTrue and starts typing the current line. ButtonNext then slides in the next
/// speaker's panel, skips or starts typing, or, at FinConv, slides both panels out. Once a panel is
/// back at its rest stop, Update sets FinConvBool.
/// </summary>
public class TextAutoGeneric : MonoBehaviour
{
    [SerializeField]
    private Text[] Conv;
    [SerializeField]
    private GameObject[] Desplegable;
    public GameObject ConvPlayerObject;
    public GameObject ConvBossObject;
    [SerializeField]
    private int FinConv;
    /// <summary>
    /// Turno maps each line index to its speaker, 0 or 1. That value indexes Conv, Desplegable and
    /// Despliega.
    /// </summary>
    [SerializeField]
    private int[] Turno;
    public int NumeroTexto;
    public string[] ConversationText = new string[4];
    [SerializeField]
    private bool TextoPara;
    [SerializeField]
    private bool[] Despliega;
    [SerializeField]
    private bool Pliega;
    public bool NextTrue;
    public bool Automatiza;
    public bool FinConvBool;
    public int Corte;
    [SerializeField]
    private AudioSource MelodiaSource;
    [SerializeField]
    private AudioClip TypeAudio;
    private void OnEnable()
    {
        print("Enabletag");
        // OnEnable runs before Start, but even a zero-second wait yields first. As a result, the
        // panel gets its velocity only after Start has reset the flags.
        StartCoroutine(DespliegaF(Turno[0], Conversion(), 0f));
    }
    void Start()
    {
        TextoPara = false;
        Despliega[0] = false;
        Despliega[1] = false;
        Pliega = false;
        NumeroTexto = 0;
        NextTrue = false;
        Corte = -1;
    }
    private int Conversion()
    {
        // Speaker 0's panel enters moving right (+1) and speaker 1's moving left (-1). The same
        // signs reversed take them back out.
        if (Turno[NumeroTexto] == 0)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }
    public void ButtonNext()
    {
        if (NextTrue)
        {
            // When the line belongs to a speaker whose panel is not out yet, that panel slides in
            // first, and Update starts the typing when it arrives.
            if (!Despliega[Turno[NumeroTexto]])
            {
                NextTrue = false;
                StartCoroutine(DespliegaF(Turno[NumeroTexto], Conversion(), 0f));
                
            }
            else if (NumeroTexto == FinConv)
            {
                NextTrue = false;
                // Both panels leave together: panel 0 moves left toward -202.8 and panel 1 right
                // toward 200.6.
                StartCoroutine(DespliegaF(0, -1, 0f));
                StartCoroutine(DespliegaF(1, 1, 0f));
            }
            else if (Corte != NumeroTexto)
            {
                if (!TextoPara)
                {
                    Siguiente();
                }
                else if (TextoPara)
                {
                    TextoPara = false;
                    // The coroutine was started by name in Siguiente. Stopping it by the same
                    // string is what halts it.
                    StopCoroutine("Generate");
                    MelodiaSource.Stop();
                    Conv[Turno[NumeroTexto]].text = ConversationText[NumeroTexto];
                    // This advances to the next line just as Generate does when typing completes.
                    // Each line is therefore counted once, whether skipped or typed out.
                    NumeroTexto++;
                }

            }
            else if (Corte == NumeroTexto)
            {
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
    public IEnumerator DespliegaF(int Turno, int Vel, float TimeI)
    {
        yield return new WaitForSeconds(TimeI);
        Conv[Turno].text = string.Empty;
        // Speed scales with the fixed physics step, not the frame time: 750 * 0.02 gives 15 units
        // per second.
        Desplegable[Turno].GetComponent<Rigidbody2D>().velocity = new Vector2(Vel * 750 * Time.fixedDeltaTime, 0);
        Pliega = true;
    }
    IEnumerator Generate()
    {
        foreach (char letter in ConversationText[NumeroTexto].ToCharArray())
        {
            Conv[Turno[NumeroTexto]].text += letter;
            yield return new WaitForSeconds(0.06f);
            // Finishing is detected by comparing the typed text with the whole line. For a
            // 10-character line, that is true after the tenth letter, about 0.6 s in.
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
        // Panel 0 rests at -202.8 and slides right. Passing -2.6 while not yet marked out means it
        // has arrived, so it is pinned there and typing begins.
        if (Desplegable[0].transform.localPosition.x > -2.6f && !Despliega[0])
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
            // At FinConv, the rest-stop branch ends the dialogue. FinConvBool is set for other
            // scripts to read.
            if (NumeroTexto == FinConv) { NextTrue = false; FinConvBool = true; }
        }

        // Panel 1 mirrors panel 0: it rests at 200.6, slides left and stops at 0.6.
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
            if (NumeroTexto == FinConv) { NextTrue = false; FinConvBool = true; }
        }
    }
}
