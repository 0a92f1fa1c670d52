/*
 * Shows a stage banner with the world, stage and enemy target, then hides itself after
 * Main.DelayInicio seconds, first starting music if MusicOn is set. When it is re-enabled after
 * the player clears the stage, it shows kill totals instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoScript : MonoBehaviour
{
    private Main MainScript;
    private PlayerMainScript PScript;
    private ActivadorUI Activador;
    [SerializeField]
    private Text StageInfo;
    [SerializeField]
    private Text EnemyInfo;
    [SerializeField]
    private bool MusicOn;

    private void Awake()
    {
        MainScript = GameObject.Find("Main").GetComponent<Main>();
        PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();
        Activador = GameObject.Find("ContenedorUI").GetComponent<ActivadorUI>();

    }


    private void OnEnable()
    {
        // On the first enabling OnEnable runs before Start, so Start overwrites these texts; the
        // kill summary only stays when the object is enabled again later.
        if (PScript.Clear)
        {
            StageInfo.text = "Killed: " + PScript.Muertes;
            EnemyInfo.text = "Total Killed: " + MainScript.KillTotal;
        }
    }

    private void Start()
    {
        StageInfo.text = "Stage " + MainScript.CurrentWorld + "-" + MainScript.CurrentStage;
        EnemyInfo.text = "Enemies: " + PScript.ObjetivoStage;
        Invoke("DestroyThis", MainScript.DelayInicio);
    }
    private void DestroyThis()
    {
        if (MusicOn)
        {
            Activador.StartMusic();
        }
        this.gameObject.SetActive(false);
    }
}
