/*
 * Builds one world's stage map from Main's progress tables and animates newly earned progress.
 * Start restores crossed-out marks, unlocked buttons and stars for world WorldThis. If Main flags
 * a stage to release, it hides the buttons and runs PoneTachado, which marks the stage, saves,
 * then chains into SaleSiguiente to reveal the next stage and move the selector. A pending star
 * runs PoneStar alongside, and both coroutines write Main's tables before calling its two save
 * methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StagesMap : MonoBehaviour
{
    private Main MainScript;
    [SerializeField]
    private int WorldThis;
    [SerializeField]
    private GameObject Buttons;
    [SerializeField]
    private GameObject[] Tachados;
    [SerializeField]
    private GameObject[] Stars;
    [SerializeField]
    private GameObject[] ButtonsStages;
    [SerializeField]
    private GameObject[] StagesDark;
    [SerializeField]
    private GameObject SeleccionObject;
    private int LastStage;
    [SerializeField]
    private Vector2[] SeleccionPos;
    private AudioSource MelodiaSource;
    [SerializeField]
    private AudioClip[] ShotAudio;
    // Start is called before the first frame update
    void Start()
    {
        MainScript = GameObject.Find("Main").GetComponent<Main>();
        MelodiaSource = MainScript.gameObject.GetComponent<AudioSource>();
        for (int a=0; a< Tachados.Length; a++)
        {
            // A 1 in column a means stage a is done: mark a-1 shows, button a unlocks and both
            // dark covers hide, so Tachados and Stars sit one slot below their column. LastStage
            // ends as the highest done column.
            if (MainScript.StagesControlTachado[WorldThis,a] == 1)
            {
                Tachados[a-1].SetActive(true);
                ButtonsStages[a].SetActive(true);
                StagesDark[a-1].SetActive(false);
                StagesDark[a].SetActive(false);
                LastStage = a;
            }
            if (MainScript.StagesControlStars[WorldThis, a] == 1)
            {
                Stars[a - 1].SetActive(true);
            }
        }

        // The cross-out plays only for a stage not yet marked and with CurrentStage below 3;
        // otherwise the selector goes straight to LastStage's slot.
        if (MainScript.LiberaStage && MainScript.StagesControlTachado[WorldThis, MainScript.CurrentStage] != 1 && MainScript.CurrentStage<3 )
        {
            print("World: " + WorldThis + "-" +  MainScript.CurrentStage );
            print(MainScript.StagesControlTachado[WorldThis, MainScript.CurrentStage]);
            Buttons.gameObject.SetActive(false);
            StartCoroutine(PoneTachado(1.5f));
        }
        else
        {
            SeleccionObject.SetActive(true);
            SeleccionObject.transform.position = SeleccionPos[LastStage];
        }


        if (MainScript.LiberaStar && MainScript.StagesControlStars[WorldThis, MainScript.CurrentStage] != 1)
        {
            // Starting at 2.1 s, the star lands after the cross-out at 1.5 s and before
            // SaleSiguiente at 1.5 + 1.2 = 2.7 s. PoneStar hides Buttons and shows them again
            // around its update.
            StartCoroutine(PoneStar(2.1f));
        }
    }
    public void ButtonsFalse() { Buttons.gameObject.SetActive(false);}
    IEnumerator PoneTachado(float TimeS)
    {
        yield return new WaitForSeconds(TimeS);
        // With LiberaStage cleared and the column set to 1 before saving, the check in Start no
        // longer matches on later loads.
        MainScript.LiberaStage = false;
        Tachados[MainScript.CurrentStage-1].SetActive(true);
        MelodiaSource.PlayOneShot(ShotAudio[0], 0.7f);
        MainScript.StagesControlTachado[WorldThis, MainScript.CurrentStage] = 1;
        MainScript.GuardarMainF();
        MainScript.GuardaArray();
        StartCoroutine(SaleSiguiente(1.2f));

    }
    IEnumerator PoneStar(float SecondsF)
    {
        yield return new WaitForSeconds(SecondsF);
        Buttons.gameObject.SetActive(false);
        MainScript.LiberaStar = false;
        Stars[MainScript.CurrentStage - 1].SetActive(true);
        MelodiaSource.PlayOneShot(ShotAudio[1],0.7f);
        MainScript.StagesControlStars[WorldThis, MainScript.CurrentStage] = 1;
        MainScript.GuardarMainF();
        MainScript.GuardaArray();
        Buttons.gameObject.SetActive(true);

    }
    IEnumerator SaleSiguiente(float Seconds)
    {
      yield return new WaitForSeconds(Seconds);
        MelodiaSource.PlayOneShot(ShotAudio[2], 1f);
        StagesDark[MainScript.CurrentStage].SetActive(false);
        Buttons.gameObject.SetActive(true);
        ButtonsStages[MainScript.CurrentStage].SetActive(true);

        SeleccionObject.SetActive(true);
        // The selector moves to the slot after LastStage, the highest done column Start found
        // before this stage was marked.
        SeleccionObject.transform.position = SeleccionPos[LastStage+1];


    }
}
