/*
 * Keeps one game-state object alive across scenes: the first instance survives scene loads and
 * later copies destroy themselves. On Awake it either loads saved progress from PlayerPrefs
 * through ControlGuardado or writes defaults. It then chooses the start scene, resets per-run
 * flags and picks the language. Other scripts find it by name and use its public fields, and the
 * save methods write them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Main : MonoBehaviour
{
    //NO TOCAR NI LISTOS

    //Estas variables deben ser entregadas a la vuelta al LEVELMANAGER
    //Los om las coindirá el el editor desde el MAIN, para que al comenzar
    //no se produzcan valores de 0

    public static Main MainObject;

    [SerializeField]
    private bool DEBUGBool;
    [SerializeField]
    private bool DELETEData;


    //declaracion numero fase actual en el mundo

    public int CurrentStage;
    public int CurrentWorld;
    public int ArmaActual;
    public float ReloadS;
    public int TotalScore;
    public int[] MunicionMain;
    public int ArmaAnteriorMain;
    public int ArmaSubAnteriorMain;
    public int VidasMain;
    public int TiempoMain;
    public float SpeedMain;
    public string CurrentScene;
    public int KillParcial;
    public int KillTotal;
    public int Layers = 5;
    public bool LiberaStage;
    public bool LiberaWorld;
    public bool LiberaStar;
    public bool LiberaBonus;
    public bool IntroOK;
    public bool PausaGeneral;
    public int PasosRec;
    public int PasosSp;
    public int DelayInicio;
    public int LanguageInt;

    private bool FirtstStart;
    

    //El primer [6] corresponde al numero del mundo
    //El segundo [9] es el numero de la fase 
    public int[,] StagesControlTachado = new int[6, 9];
    public int[,] StagesControlStars = new int[6, 9];


    private void Awake()
    {

        if (MainObject == null)
        {
            MainObject = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (MainObject != this)
        {
            Destroy(this.gameObject);
            // Returning stops a duplicate from running the rest of Awake, which would reload data
            // and possibly change scene again.
            return;
        }
        


        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (DELETEData)
        {
            // Runs before the HasKey check, so when DELETEData is set the defaults branch below
            // runs and writes fresh values.
            PlayerPrefs.DeleteAll();
        }
        PlayerPrefs.SetInt("Debug", ConvertBool(DEBUGBool));
        PlayerPrefs.SetInt("Delete", ConvertBool(DELETEData));

        // Whether the "TotalMain" key exists decides between loading saved data and writing
        // defaults.
        if (PlayerPrefs.HasKey("TotalMain"))
        {

            CargarMainF();
            CargarjArray();
        }
        else
        {

            ArmaActual = 0;
            ReloadS = 1.3f;
            TotalScore = 0;
            ArmaAnteriorMain = 0;
            ArmaSubAnteriorMain = 0;
            SpeedMain = 200;
            VidasMain = 3;
            KillParcial = 0;
            PasosRec = 0;
            PasosSp = 0;

            for (int i = 0; i < 6; i++)
            {
                for (int ii = 0; ii < 9; ii++)
                {
                    StagesControlTachado[i, ii] = 0;
                    StagesControlStars[i, ii] = 0;
                }
            }
            // Defaults are stored at once: the stage grids through GuardaArray and the rest
            // through GuardarMainF.
            GuardaArray();
            GuardarMainF();
        }


        DEBUGBool = ConvertInt(PlayerPrefs.GetInt("Debug"));
        DELETEData = ConvertInt(PlayerPrefs.GetInt("Delete"));

        // IntroOK, as loaded or set in the Inspector, goes straight to "Principal"; otherwise a
        // launch from "StartScene" goes to "Intro". In debug mode the current scene stays.
        if (IntroOK && !DEBUGBool)
        {
            SceneManager.LoadScene("Principal");
        }
        else if (SceneManager.GetActiveScene().name == "StartScene" && !DEBUGBool)
        {
            SceneManager.LoadScene("Intro");
        }

        
    // These are reset on every start, whether or not data was loaded, so the unlock flags and the
    // partial kill count never carry over between launches.
    KillParcial = 0;

    Layers = 10;
        CurrentStage = 0;

        LiberaBonus = false;
        LiberaStage = false;
        LiberaStar = false;
        LiberaWorld = false;

        PausaGeneral = false;

        LanguageInit();
    }

    void LanguageInit()
    {
        SystemLanguage currentLanguage = Application.systemLanguage;
        switch (currentLanguage)
        {
            // 0 selects Spanish text, and every other system language, English included, gets 1,
            // matching the rows of Dialogos.DialogosArray.
            case SystemLanguage.Spanish:  LanguageInt = 0;
                break;
            case SystemLanguage.English:  LanguageInt = 1;
                break;
            default: LanguageInt = 1;
                break;
        }

    }

    public void GuardarMainF()
    {
        PausaGeneral = false;
        GuardaMuertes();
        ControlGuardado.GuardaPartida(this);
        //Reloca el valor mientas no se muera, para distintas SCENAS
        KillTotal = PlayerPrefs.GetInt("MuertesTotal");   //ESTA GUARDADO CON NOMBRE DISTINTO

    }

    public void GuardaMuertes()
    {
        PlayerPrefs.SetInt("MuertesTotal", KillTotal);
    }

    private void CargaMuertes()
    {
        KillTotal = PlayerPrefs.GetInt("MuertesTotal");
    }

    public void GuardaArray()
    {
        for (int i = 0; i < 6; i++)
        {
            for (int ii = 0; ii < 9; ii++)
            {
                // The key is the name plus both indices as digits, e.g. world 2, stage 5 gives
                // "StagesControlTachado25".
                PlayerPrefs.SetInt("StagesControlTachado" + i.ToString() + ii.ToString(), StagesControlTachado[i, ii]);
                PlayerPrefs.SetInt("StagesControlStars" + i.ToString() + ii.ToString(), StagesControlStars[i, ii]);
            }
        }
    }
    public void CargarjArray()
    {
        for (int i = 0; i < 6; i++)
        {
            for (int ii = 0; ii < 9; ii++)
            {
                StagesControlTachado[i, ii] = PlayerPrefs.GetInt("StagesControlTachado" + i.ToString() + ii.ToString());
                StagesControlStars[i, ii] = PlayerPrefs.GetInt("StagesControlStars" + i.ToString() + ii.ToString());
            }
        }

        KillTotal = PlayerPrefs.GetInt("MuertesTotal");
    }

    public void CargarMainF()
    {
        ControlGuardado.CargaPartida(this);
        PausaGeneral = false;    
    }
    private int ConvertBool(bool a)
    {
        if (!a) { return 0; }
        else if (a) { return 1; }
        else return 0;
    }

    private bool ConvertInt(int b)
    {
        if (b == 1) { return true; }
        return false;
    }


    /// <summary>
    /// Restores per-run values to their start defaults. Unlike ValoresCero, it also resets lives,
    /// time, partial kills and the unlock flags, and it leaves ammunition alone.
    /// </summary>
    public void ReiniciaValoresF()
    {
        ArmaActual = 0;
        ReloadS = 1.3f;
        TotalScore = 0;
        ArmaAnteriorMain = 0;
        ArmaSubAnteriorMain = 0;
        SpeedMain = 200;
        TiempoMain = 0;
        VidasMain = 3;
        PasosRec = 0;
        PasosSp = 0;
        KillParcial = 0;
        LiberaBonus = false;
        LiberaStage = false;
        LiberaStar = false;
        LiberaWorld = false;
    }


    //NO TOCAR NI LISTOS


    public void ValoresCero()
    {
        ArmaActual = 0;
        ReloadS = 1.3f;
        TotalScore = 0;
        ArmaAnteriorMain = 0;
        ArmaSubAnteriorMain = 0;
        SpeedMain = 200;
        PasosRec = 0;
        PasosSp = 0;
        // Starts at 1, so MunicionMain[0] keeps its value; the array needs at least four entries,
        // or the writes to [1] and [3] throw.
        for (int i = 1; i < MunicionMain.Length; i++)
        {
            MunicionMain[i] = 0;
        }
        MunicionMain[1] = 1;
        MunicionMain[3] = 1;
    }
    /// <summary>
    /// Resets and then saves at once, so the zeroed values become the stored game.
    /// </summary>
    public void EmpiezaPartidaGuardaCero2()
    {
        ValoresCero();
        GuardarMainF();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
