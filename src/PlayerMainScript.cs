/*
 * Drives the player character in a 2D Unity stage. Each tick it reads the on-screen pad and button
 * scripts, moves the Rigidbody2D, fires the current weapon and counts down a stage timer shown in
 * the HUD. Start finds scene objects by name, then Inicializa loads carried-over values (ammo,
 * score, speeds, weapon, upgrade steps, time, kills) from the Main component; Respawn calls
 * Inicializa again. EstadosPlayer is a string-keyed state machine that sets Animator booleans.
 * Deaths come from enemy or explosion triggers or from the timer reaching zero, and
 * EvaluateGameOver either respawns or opens the game-over panel. StageClear writes the run state
 * back to Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class PlayerMainScript : MonoBehaviour
{
    //Variables Rigibody,BoxCollider,Animator
    [HideInInspector]
    public Rigidbody2D Rb;
    [HideInInspector]
    BoxCollider2D Bc;
    [HideInInspector]
    public Animator Animacion;


    //Variable del Spawn
    Vector2 VecRespawn;

    //Variables Botones Joystick
    ButtonHandler JumpScript;
    /// <summary>
    /// Update fires only while this button's Up is true, and every shot sets Up to false.
    /// </summary>
    ButtonHandler FireScript;
    /// <summary>
    /// The Up2 flags of the three pad scripts are read in FixedUpdate as held state.
    /// </summary>
    PadRight RightScript;
    Pad LeftScript;
    PadDown DownScript;

    //Scripts
    [SerializeField]
    [Header("Scripts")]
    Barra BarraClon;
    /// <summary>
    /// Source of the values carried between stages and respawns, and the target they are written
    /// back to.
    /// </summary>
    Main MainScript;
    ActivadorUI AUI;

    //Booleanos
    bool isJumping;
    [Header("Booleanos")]
    public bool isGrounded;
    /// <summary>
    /// True while facing left, that is while the X scale is flipped.
    /// </summary>
    public bool Gira;
    [HideInInspector]
    public bool isAlive;
    [HideInInspector]
    public bool isTouchable;
    [SerializeField]
    [HideInInspector]
    public bool WalkOn;
    [HideInInspector]
    public bool Agachado;
    [HideInInspector]
    public bool FireOn;
    [HideInInspector]
    public bool AnimaArmas;
    /// <summary>
    /// Set while touching a "Launch" object; on exit it is cleared only if weapon 3 is not held.
    /// </summary>
    bool DetectaResto;
    /// <summary>
    /// Cleared by every jump attempt; set again by the Neutro state, or at once when a crouched
    /// jump cannot drop down.
    /// </summary>
    bool JumpTrue;
    [HideInInspector]
    public bool Clear;
    [HideInInspector]
    public bool DownTrue;
    [HideInInspector]
    public bool LlaveOro;
    [HideInInspector]
    public bool LlaveBronce;
    bool ItemsRandomBola;
    [SerializeField]
    public bool[] ItemsCont = new bool[5];
    public bool RemotePlayV;

    //Integers
    [Header("Integers")]
    public int[] Municion;



    [HideInInspector]
    public int Arma;
    [HideInInspector]
    public int Score;
    [HideInInspector]
    public int ArmaAnterior;
    /// <summary>
    /// Copy of ArmaAnterior taken when an object is picked up, because CambioArma then overwrites
    /// ArmaAnterior; saved to Main on stage clear.
    /// </summary>
    int ArmaSubAnterior;
    [HideInInspector]
    public int Muertes;
    public int ObjetivoStage;
    int TipoLanzado;
    [HideInInspector]
    public int EvaluaGiro;
    [SerializeField]
    int Tiempo;
    int TiempoResta;
    int ZombiesKill;
    [HideInInspector]
    public int Vidas;
    /// <summary>
    /// PasosRecarga and PasosSpeed count upgrades from 0 to 7 and index ArrayWidhtBarra for the bar
    /// widths, so that array needs at least 8 entries.
    /// </summary>
    int PasosRecarga;
    int PasosSpeed;
    /// <summary>
    /// Shots in the current machine-gun burst, at most 4.
    /// </summary>
    int Rafaga;

    //Floats
    [Header("Floats")]
    [SerializeField]
    float JumpForce;
    [SerializeField]
    float[] AlturaArma;
    [HideInInspector]
    public float Margen;
    /// <summary>
    /// Signed horizontal speed that FixedUpdate scales by Time.deltaTime; 0 when stopped.
    /// </summary>
    float Speed;
    [HideInInspector]
    public float TrayectoriaBala;
    /// <summary>
    /// X offset of the muzzle flash: 0 facing right, -3.3 facing left.
    /// </summary>
    float DistBang;
    /// <summary>
    /// Walking speed magnitude; SpeedFunction raises it by 5% per step.
    /// </summary>
    public float SpeedFix;
    float ReloadSpeed;
    /// <summary>
    /// Added to bullet spawn height: -0.23 crouched, 0 standing.
    /// </summary>
    float AgachaResto;
    public float[] AlturaBrazo;
    /// <summary>
    /// Time.time at the last Inicializa; origin of the countdown.
    /// </summary>
    float EstambleceTime;
    [SerializeField]
    float[] ArrayWidhtBarra;
    [SerializeField]
    float TakeX;
    [SerializeField]
    float TakeY;

    //Strings
    string Terreno;
    /// <summary>
    /// Current state name: Neutro, Jumping, Aire, Aterriza, Walking, Dead, GameOver, or Undefined
    /// as set by ParaWalk. Bajando is never stored here.
    /// </summary>
    string EstadoActual;

    //GameOBjects

    GameObject Bala;
    [SerializeField]
    [Header("Gameobjects")]
    GameObject[] BalaPrefab;
    [SerializeField]
    GameObject Bang;
    GameObject BangClon;
    [SerializeField]
    GameObject[] ArrayIconsAmmo;
    public GameObject[] ArmasArray;
    [SerializeField]
    GameObject[] BrazosArmas;
    [HideInInspector]
    public GameObject GResto;
    /// <summary>
    /// The picked-up object held as weapon 3; null otherwise.
    /// </summary>
    GameObject GRestoGun;
    [SerializeField]
    GameObject DetectorPlayer;
    [SerializeField]
    GameObject Polvo;
    GameObject PolvoClon;
    GameObject GameOver;
    GameObject Controls;
    [SerializeField]
    GameObject ExplosionEsc;
    GameObject ExplosionEsClon;
    [SerializeField]
    GameObject Cadaver;
    GameObject CadaverClon;
    [SerializeField]
    GameObject TakeGun;
    GameObject TakeGunClon;
    GameObject Info;
    GameObject ReloadBar;
    GameObject SpeedBar;
    GameObject StarGUI;
    GameObject ObjetoPausa;
    GameObject ArrowExit;
    [SerializeField]
    GameObject[] ItemsBola = new GameObject[3];
    [SerializeField]
    GameObject[] ItemsResto = new GameObject[6];
    GameObject[] ItemsRClon = new GameObject[6];


    //UI
    [HideInInspector]
    public Text AmmoText;
    Text GameOverButtonText;
    Text GameOverText;
    Text TimeT;
    Text ZombieM;
    Text ScoreM;
    Text VidasM;

    //Audio
    [SerializeField]
    [Header("Audio")]
    AudioSource MelodiaSource;
    [SerializeField]
    AudioSource MelodiaSource2;
    [SerializeField]
    AudioClip[] ShotAudio;
    [SerializeField]
    AudioClip[] JumpSound;
    [SerializeField]
    AudioClip BeepTime;
    // Use this for initialization
    void Start()
    {
        //Variable Main
        MainScript = GameObject.Find("Main").GetComponent<Main>();

        //Variables Botones Joystick
        JumpScript = GameObject.Find("JumpButton").GetComponent<ButtonHandler>();
        FireScript = GameObject.Find("Fire").GetComponent<ButtonHandler>();
        RightScript = GameObject.Find("RightButton").GetComponent<PadRight>();
        LeftScript = GameObject.Find("LeftButton").GetComponent<Pad>();
        DownScript = GameObject.Find("DownButton").GetComponent<PadDown>();

        //Texto
        AmmoText = GameObject.Find("Ammo").GetComponent<Text>();
        AUI = GameObject.Find("ContenedorUI").GetComponent<ActivadorUI>();

        //Iconos Balas HUD
        ArrayIconsAmmo[0] = GameObject.Find("Nada");
        ArrayIconsAmmo[1] = GameObject.Find("Pistola");
        ArrayIconsAmmo[2] = GameObject.Find("Escopeta");
        // Slots 0 and 3 look up the same object, so both show the same icon.
        ArrayIconsAmmo[3] = GameObject.Find("Nada");
        ArrayIconsAmmo[4] = GameObject.Find("Metralleta");
        TimeT = GameObject.Find("TimeN").GetComponent<Text>();
        ZombieM = GameObject.Find("KilledN").GetComponent<Text>();
        ScoreM = GameObject.Find("Score").GetComponent<Text>();


        //GAMeobjects
        Animacion = GetComponent<Animator>();
        Rb = GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();

        GameOver = GameObject.Find("GameOverC");
        GameOverText = GameObject.Find("GameOverText").GetComponent<Text>();
        GameOverButtonText = GameObject.Find("ButtonText").GetComponent<Text>();
        VidasM = GameObject.Find("VidasN").GetComponent<Text>();
        Controls = GameObject.Find("Controles");
        Info = GameObject.Find("Info");
        ReloadBar = GameObject.Find("ReloadBar");
        SpeedBar = GameObject.Find("SpeedBar");
        StarGUI = GameObject.Find("StarGui");
        ObjetoPausa = GameObject.Find("Pausa");
        ArrowExit = GameObject.Find("ExitArrowCont");


        //Longitud de la barra inicial
        ReloadBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[0], 13.7f);
        SpeedBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[0], 13.7f);

        //Inicializa Valores 
        Vector2 VecTake = new Vector2(TakeX, TakeY);
        // The TakeGun prefab is spawned at TakeX, TakeY here and again on every respawn.
        TakeGunClon = Instantiate(TakeGun, VecTake, Quaternion.identity);

        Clear = false;
        isTouchable = true;
        // Hidden only after the Find calls above, because GameObject.Find does not return inactive
        // objects. DesapareceArrow is called below for the same reason.
        GameOver.SetActive(false);
        StarGUI.SetActive(false);
        ObjetoPausa.SetActive(false);
        DesapareceArrow();
        EstadoActual = "Neutro";
        isAlive = true;
        Gira = false;
        WalkOn = true;
        FireOn = true;
        Vidas = MainScript.VidasMain;
        Muertes = 0;
        Municion[1] = 1;
        Arma = 0;
        AgachaResto = 0;
        EvaluaGiro = 1;
        TrayectoriaBala = 2000f;
        AmmoText.text = string.Empty;
        ZombieM.text = "0";
        // The starting position is where Respawn puts the player.
        VecRespawn = this.transform.position;
        // Runs last because it uses the references found above.
        Inicializa();

    }

    /// <summary>
    /// Restores the carried state from Main. Start calls it once and Respawn calls it again, so it
    /// also undoes per-life changes such as the item flags and the countdown origin.
    /// </summary>
    void Inicializa()
    {
        for (int cont = 0; cont < ArrayIconsAmmo.Length; cont++)
        {
            ArrayIconsAmmo[cont].SetActive(false);
        }

        // Starts at 1, so slot 0 (no weapon) keeps its own value; StageClear writes back the same
        // range.
        for (int cont2 = 1; cont2 < Municion.Length; cont2++)
        {
            Municion[cont2] = MainScript.MunicionMain[cont2];
        }
        // Clears the drop flags so items from an earlier life are not dropped again.
        for (int cont2 = 0; cont2 < ItemsCont.Length; cont2++)
        {
            ItemsCont[cont2] = false;
        }

        Score = MainScript.TotalScore;
        ReloadSpeed = MainScript.ReloadS;
        BarraClon.Animacion2.speed = ReloadSpeed;

        // All icons were just hidden; CambioArma below shows the right one again.
        ArrayIconsAmmo[MainScript.ArmaActual].SetActive(true);
        // Restarts the countdown. For example, with Tiempo 120 and a death 50 s in, Tiempo becomes
        // 135, and after respawn the HUD starts at 135 unless a positive TiempoMain replaces it.
        EstambleceTime = Time.time;
        CambioArma(MainScript.ArmaActual, MainScript.ArmaAnteriorMain);

        SpeedFix = MainScript.SpeedMain;

        PasosRecarga = MainScript.PasosRec;
        PasosSpeed=MainScript.PasosSp;

        ReloadBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[PasosRecarga], 13.7f);
        SpeedBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[PasosSpeed], 13.7f);

        if (MainScript.TiempoMain > 0)
        {
            Tiempo = MainScript.TiempoMain;
        }
        // Respawn stores Muertes into KillParcial just before calling this, so the kill count
        // survives the reload.
        Muertes = MainScript.KillParcial;
        // Called only after every value above has been read from Main.
        MainScript.ValoresCero();
        MainScript.GuardarMainF();
        Rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
        Agachado = false;
        WalkOn = true;

    }


    public void EstadosPlayer(string EstadosF)
    {
        // Once dead, only a new death is taken here; respawn and game over set EstadoActual first.
        if (EstadoActual != "Dead" || EstadosF == "Dead")
            switch (EstadosF)
            {

                // The only state that sets JumpTrue back to true and restores discrete collision.
                case "Neutro":

                    EstadoActual = "Neutro";
                    WalkOn = true;
                    JumpTrue = true;
                    Animacion.SetBool("Down", false);
                    Animacion.SetBool("Aterriza", false);
                    Animacion.SetBool("Walking", false);
                    Rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    break;

                case "Jumping":

                    EstadoActual = "Jumping";
                    Rb.AddForce(new Vector2(0, JumpForce));
                    Animacion.SetBool("Down", true);
                    Animacion.SetBool("Walking", false);


                    break;


                case "Aire":

                    // Continuous detection while airborne, because gravity keeps growing during a
                    // fall and a fast body could skip thin colliders.
                    Rb.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    EstadoActual = "Aire";
                    Animacion.SetBool("Down", true);
                    Animacion.SetBool("Walking", false);
                    Animacion.SetBool("Aterriza", false);
                    break;


                case "Aterriza":
                    Vector2 PolvoV = new Vector2(this.transform.position.x, this.transform.position.y - 0.1f);
                    PolvoClon = Instantiate(Polvo, PolvoV, Quaternion.identity);
                    EstadoActual = "Aterriza";
                    // Walking stays off after landing until the Neutro state or Inicializa sets
                    // WalkOn again.
                    WalkOn = false;
                    Animacion.SetBool("Down", false);
                    Animacion.SetBool("Aterriza", true);




                    break;



                // Makes the detector a trigger for 0.3 s so the player can pass down through the
                // platform; DetectorTrigger restores it. With a 0.02 s physics step the force is
                // -500.
                case "Bajando":

                    DetectorPlayer.GetComponent<BoxCollider2D>().isTrigger = true;
                    Invoke("DetectorTrigger", 0.3f);
                    Rb.AddForce(new Vector2(0, -25000 * Time.deltaTime));
                    Animacion.SetBool("Down", true);
                    break;


                case "Walking":

                    EstadoActual = "Walking";
                    Animacion.SetBool("Walking", true);
                    break;


                // Callers set EstadoActual to Dead first; turning off simulation freezes the body
                // where it died.
                case "Dead":

                    BrazosArmas[Arma].SetActive(false);
                    Animacion.SetBool("Walking", false);
                    Animacion.SetBool("Down", false);
                    Animacion.SetBool("Aterriza", false);
                    Animacion.SetBool("Agacha", false);
                    Animacion.SetBool("Muere", true);
                    Rb.simulated = false;

                    break;

                // When Vidas is still above 0 the run only ran out of time and can restart; at 0
                // the totals go into Main, which is then reset and saved.
                case "GameOver":
                    isAlive = false;
                    Controls.GetComponent<Canvas>().enabled = false;
                    GameOver.SetActive(true);
                    MainScript.LiberaStar = false;

                    if (Vidas > 0)
                    {
                        MainScript.KillParcial = Muertes;
                        GameOverText.text = "Time Over";
                        GameOverButtonText.text = "Restart";

                    }
                    else
                    {
                        GameOverText.text = "Game Over";
                        GameOverButtonText.text = "Back";
                        MainScript.KillTotal += Muertes;
                        MainScript.ReiniciaValoresF();
                        MainScript.GuardarMainF();

                    }
                    this.gameObject.tag = "Untagged";

                    break;
            }
        

    }

    /// <summary>
    /// Each argument is used as a colour channel, where 1 is full and 0 is off; ColorNormal sets
    /// white again after 0.5 s.
    /// </summary>
    public void CogePower(int RedC, int GreenC, int BlueC)
    {

        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(RedC, GreenC, BlueC);
        Invoke("ColorNormal", 0.5f);


    }

    public void ColorNormal()
    {

        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);


    }

    void DetectorTrigger()
    {


        DetectorPlayer.GetComponent<BoxCollider2D>().isTrigger = false;


    }




    /// <summary>
    /// Hides the old weapon using Arma before Arma is reassigned. ArmaAnterior comes from the
    /// second argument, not from the old Arma.
    /// </summary>
    public void CambioArma(int ArmaNueva, int ArmaActual)
    {


        ArmaAnterior = ArmaActual;

        ArmasArray[Arma].SetActive(false);
        ArrayIconsAmmo[Arma].gameObject.SetActive(false);
        ArmasArray[ArmaNueva].SetActive(true);
        BrazosArmas[ArmaNueva].GetComponent<Renderer>().enabled = true;
        Arma = ArmaNueva;
        ArrayIconsAmmo[Arma].gameObject.SetActive(true);
        AmmoText.text = "x" + Municion[Arma].ToString();
        BrazosArmas[Arma].transform.localPosition = new Vector2(BrazosArmas[Arma].transform.localPosition.x, AlturaBrazo[Arma]);
        // Weapons 0 and 1 show no count; weapon 1 shots never reduce Municion.
        if (Arma == 1 || Arma == 0)
        {
            AmmoText.text = string.Empty;
        }
    }

    /// <summary>
    /// The limits are checked before adding, so the speed can pass 2.2 once: for example 2.1 + 0.3
    /// = 2.4. At most 7 steps are taken.
    /// </summary>
    public void SpeedBarra(float SpeedAB)
    {

        if (BarraClon.Animacion2.speed <= 2.2f && PasosRecarga < 7)
        {

            BarraClon.Animacion2.speed += SpeedAB;
            ReloadSpeed += SpeedAB;
            PasosRecarga++;
            ReloadBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[PasosRecarga], 13.7f);
        }
    }
    public void CaminaDerecha()
    {
        // Flips only on a change of direction and sets the bullet direction and flash offset to
        // match.
        if (Gira)
        {


            this.gameObject.transform.localScale = new Vector2(-this.gameObject.transform.localScale.x, this.gameObject.transform.localScale.y);
            Gira = false;
            TrayectoriaBala = 2000f;
            EvaluaGiro = 1;
            DistBang = 0;
        }
        // Enters Walking only on the ground and not mid-air.
        if (isGrounded)
        {
            if (EstadoActual != "Aire")
            {
                EstadosPlayer("Walking");
            }
            

        }

        Speed = SpeedFix;


    }

    public void CaminaIzquierda()
    {

        if (!Gira)
        {

            this.gameObject.transform.localScale = new Vector2(-this.gameObject.transform.localScale.x, this.gameObject.transform.localScale.y);
            Gira = true;
            TrayectoriaBala = -2000f;
            EvaluaGiro = -1;
            DistBang = -3.3f;
        }
        if (isGrounded)
        {
            if (EstadoActual != "Aire")
            {
                EstadosPlayer("Walking");
            }
            

        }
        Speed = -SpeedFix;

    }


    /// <summary>
    /// FixedUpdate calls this every tick when no direction is held, unless RemotePlayV is set.
    /// </summary>
    public void ParaWalk()
    {

        if (Animacion.GetBool("Walking"))
        {
            Animacion.SetBool("Walking", false);
            EstadoActual = "Undefined";
        }

        Speed = 0;

    }


    /// <summary>
    /// Blocked while Terreno is Undefined, which OnTriggerExit2D sets after leaving a platform
    /// while not grounded. The arm drops 0.035 and shots drop 0.23.
    /// </summary>
    public void AgachaF()
    {

        if (!Animacion.GetBool("Agacha") && Terreno != "Undefined")
        {

            BrazosArmas[Arma].transform.localPosition = new Vector2(BrazosArmas[Arma].transform.localPosition.x, AlturaBrazo[Arma] - 0.035f);
            Animacion.SetBool("Agacha", true);
            Agachado = true;
            AgachaResto = -0.23f;

        }

    }


    public void LevantaF()
    {

        if (Animacion.GetBool("Agacha") && Terreno != "Undefined")
        {

            BrazosArmas[Arma].transform.localPosition = new Vector2(BrazosArmas[Arma].transform.localPosition.x, AlturaBrazo[Arma]);
            Animacion.SetBool("Agacha", false);
            Agachado = false;
            AgachaResto = 0f;
        }


    }

    /// <summary>
    /// JumpTrue is cleared first so FixedUpdate does not start the jump again next tick. Crouching
    /// on a platform whose tag has "Dow", with DownTrue set, drops through it instead. Crouching
    /// anywhere else does nothing and allows jumping again.
    /// </summary>
    public void JumpFunctionN()
    {

        JumpTrue = false;
        if (Agachado)
        {
            if (Terreno.Contains("Dow") && DownTrue)
            {
                JumpScript.Up = false;
                MelodiaSource2.PlayOneShot(JumpSound[1], 1);
                EstadosPlayer("Bajando");
            }
            else
            {
                JumpTrue = true;
            }
        }
        else
        {
            // Setting Up to false means the jump button must be readied again before FixedUpdate
            // jumps a second time.
            JumpScript.Up = false;
            MelodiaSource2.PlayOneShot(JumpSound[0], 0.6f);
            EstadosPlayer("Jumping");
        }
    }

    public void DisparoBoronF()
    {


        if (EstadoActual != "Dead")
        {


            // Crouched beside a Launch object without already holding one, the fire button picks
            // it up as weapon 3 instead of shooting.
            if (DetectaResto && Agachado && Arma != 3 && GResto != null)
            {
                ArmaSubAnterior = ArmaAnterior;
                FireScript.Up = false;
                CambioArma(3, Arma);
                Municion[3] = 1;
                GRestoGun = GResto;
                GRestoGun.GetComponent<DetectorAgarre>().SigueF();

            }
            else
            {

                DisparosFunction();

            }
        }
    }

    /// <summary>
    /// Multiplies the speed by 1.05 per step for up to 7 steps. The cap is checked before
    /// multiplying, so 270 becomes 283.5 once.
    /// </summary>
    public void SpeedFunction()
    {

        if (SpeedFix < 275f && PasosSpeed < 7)
        {

            SpeedFix = SpeedFix * 1.05f;
            PasosSpeed++;
            SpeedBar.GetComponent<RectTransform>().sizeDelta = new Vector2(ArrayWidhtBarra[PasosSpeed], 13.7f);

        }
    }

    /// <summary>
    /// Ends a shot cycle. With no ammo left it returns to ArmaAnterior and makes weapon 1 the new
    /// ArmaAnterior. An empty weapon 2 also clears drop flag 2. Then it starts the reload bar
    /// animation.
    /// </summary>
    public void InvokeShotOn()
    {

        if (Municion[Arma] < 1)
        {
            if (Arma == 2)
            {
                ItemsCont[2] = false;
            }
            CambioArma(ArmaAnterior, 1);
        }

        BarraClon.Animacion2.SetBool("Barra", true);


    }

    public void DisparoOn()
    {


        // FireOn stays false after each shot until this runs.
        FireOn = true;


    }

    public void JumpingFalse()
    {
        WalkOn = false;
    }


    /// <summary>
    /// Shots spawn 1.1 units ahead at AlturaArma plus AgachaResto. For example, facing left at x =
    /// 5 the bullet appears at 3.9 and the flash at 1.7.
    /// </summary>
    void DisparosFunction()
    {
        switch (Arma)
        {
            case 1:
                MelodiaSource.PlayOneShot(ShotAudio[Arma], 0.7f);

                BrazosArmas[Arma].GetComponent<Pistola>().Dispara();
                FireScript.Up = false;
                FireOn = false;
                Vector2 BalaV1 = new Vector2(this.gameObject.transform.position.x + 1.1f * EvaluaGiro, this.transform.position.y + (AlturaArma[Arma] + AgachaResto));
                Bala = Instantiate(BalaPrefab[Arma], BalaV1, Quaternion.identity);
                Vector2 VecBang = new Vector2(this.gameObject.transform.position.x + DistBang, this.transform.position.y);
                BangClon = Instantiate(Bang, VecBang, Quaternion.identity);
                Bala.gameObject.transform.position = BalaV1;
                break;
            case 2:

                MelodiaSource.PlayOneShot(ShotAudio[Arma], 0.7f);

                Municion[2]--;
                AmmoText.text = "x" + Municion[2].ToString();
                Vector2 EsVec = new Vector2(this.gameObject.transform.position.x + 1.1f * EvaluaGiro, this.transform.position.y + (AlturaArma[Arma] + AgachaResto - 0.1f));
                ExplosionEsClon = Instantiate(ExplosionEsc, EsVec, Quaternion.identity);
                // The extra blast sprite is mirrored when facing left so it points the same way as
                // the shot.
                if (Gira)
                {
                    ExplosionEsClon.transform.localScale = new Vector2(-ExplosionEsClon.transform.localScale.x, ExplosionEsClon.transform.localScale.y);
                }
                BrazosArmas[Arma].GetComponent<Pistola>().Dispara();
                FireScript.Up = false;
                FireOn = false;
                Vector2 BalaV2 = new Vector2(this.gameObject.transform.position.x + 1.1f * EvaluaGiro, this.transform.position.y + (AlturaArma[Arma] + AgachaResto));
                Bala = Instantiate(BalaPrefab[Arma], BalaV2, Quaternion.identity);
                Vector2 VecBang2 = new Vector2(this.gameObject.transform.position.x + DistBang, this.transform.position.y);
                BangClon = Instantiate(Bang, VecBang2, Quaternion.identity);
                Bala.gameObject.transform.position = BalaV2;


                break;


            case 3:

                MelodiaSource.PlayOneShot(ShotAudio[Arma], 0.7f);
                // Throws the held object and forgets it, so a later death has no held object to
                // destroy.
                if (GRestoGun != null)
                {
                    GRestoGun.GetComponent<DetectorAgarre>().LanzaF();

                }
                GRestoGun = null;
                FireScript.Up = false;
                FireOn = false;
                BrazosArmas[Arma].GetComponent<OneShot>().Dispara();
                break;

            case 4:
                // A burst starts from zero shots; the first round is fired at once.
                Rafaga = 0;
                FireScript.Up = false;
                MetralletaF();

                break;
        }
    }

    /// <summary>
    /// Each call fires at most one round, up to 4 per burst while ammo lasts and the fire button is
    /// not readied again. Otherwise it ends the cycle through InvokeShotOn. For example, with 2
    /// rounds left the third call sees 0 and switches weapon.
    /// </summary>
    public void MetralletaF()
    {
        if (!FireScript.Up && Rafaga < 4 && Municion[4] > 0)
        {
            MelodiaSource.PlayOneShot(ShotAudio[Arma], 0.8f);
            Municion[4]--;
            Rafaga++;
            AmmoText.text = "x" + Municion[4].ToString();
            BrazosArmas[Arma].GetComponent<Metralleta>().Dispara();
            FireOn = false;
            Vector2 BalaV1 = new Vector2(gameObject.transform.position.x + 1.1f * EvaluaGiro, transform.position.y + (AlturaArma[Arma] + AgachaResto));
            Bala = Instantiate(BalaPrefab[Arma], BalaV1, Quaternion.identity);
            Vector2 VecBang = new Vector2(gameObject.transform.position.x + DistBang, transform.position.y);
            BangClon = Instantiate(Bang, VecBang, Quaternion.identity);
            Bala.gameObject.transform.position = BalaV1;
        }
        else if (FireScript.Up || Rafaga >= 4 || Municion[4] <= 0)
        {
            InvokeShotOn();
        }

    }



    public void SumaPuntos(int Puntos)
    {

        Score += Puntos;
        ScoreM.text = Score.ToString();

    }

    /// <summary>
    /// Puts the player back at the start position with the carried state reloaded. Blinking runs
    /// until TouchableTrue ends invulnerability 4 s later. EstadoActual is set to Neutro so
    /// EstadosPlayer accepts the change.
    /// </summary>
    void Respawn()
    {
        MainScript.KillParcial = Muertes;
        Inicializa();
        Animacion.SetBool("Muere", false);
        BrazosArmas[0].SetActive(true);
        gameObject.transform.position = VecRespawn;
        Rb.simulated = true;
        Invoke("TouchableTrue", 4f);
        RendererFalse();
        EstadoActual = "Neutro";
        EstadosPlayer(EstadoActual);
        Vector2 VecTake = new Vector2(TakeX, TakeY);
        TakeGunClon = Instantiate(TakeGun, VecTake, Quaternion.identity);



    }

    /// <summary>
    /// ItemsCont and ItemsResto share indexes, so ItemsResto needs at least as many entries as
    /// ItemsCont.
    /// </summary>
    void TiraItemsDead()
    {
        for (int cont = 0; cont < ItemsCont.Length; cont++)
        {

            if (ItemsCont[cont])
            {
                ItemsRClon[cont] = Instantiate(ItemsResto[cont], this.gameObject.transform.position, Quaternion.identity);
            }
        }


    }

    /// <summary>
    /// Cancels the pending RendererFalse and shows the sprites. A RenderTrue still pending then
    /// finds isTouchable true and stops the blink loop.
    /// </summary>
    void TouchableTrue()
    {

        isTouchable = true;
        gameObject.GetComponent<Renderer>().enabled = true;
        BrazosArmas[Arma].GetComponent<Renderer>().enabled = true;
        CancelInvoke("RendererFalse");

    }

    /// <summary>
    /// RendererFalse and RenderTrue call each other every 0.3 s while isTouchable is false.
    /// </summary>
    void RendererFalse()
    {

        gameObject.GetComponent<Renderer>().enabled = false;
        BrazosArmas[Arma].GetComponent<Renderer>().enabled = false;
        Invoke("RenderTrue", 0.3f);
    }

    void RenderTrue()
    {

        gameObject.GetComponent<Renderer>().enabled = true;
        BrazosArmas[Arma].GetComponent<Renderer>().enabled = true;
        if (!isTouchable)
        {
            Invoke("RendererFalse", 0.3f);
        }


    }

    /// <summary>
    /// ArrowExit may be null because it is found by name, hence the checks here and below.
    /// </summary>
    public void ApareceArrow()
    {
        if (ArrowExit != null)
        {
            ArrowExit.SetActive(true);
        }

    }

    public void DesapareceArrow()
    {

        if (ArrowExit != null)
        {
            ArrowExit.SetActive(false);
        }
    }


    private void FixedUpdate()
    {

        // The colour check makes the beep play once when the counter shows 59.
        if (TimeT.text == "59" && TimeT.color != new Color(1, 0, 0))
        {
            TimeT.color = new Color(1, 0, 0);
            MelodiaSource.PlayOneShot(BeepTime, 1f);

        }

        if (Agachado && GResto != null && DetectaResto && Arma != 3)
        {

            GResto.GetComponent<SpriteRenderer>().sortingOrder = 26;

        }



        // Right wins when both directions are held.
        if (isAlive && WalkOn && RightScript.Up2)
        {
            CaminaDerecha();
        }

        else if (isAlive && WalkOn && LeftScript.Up2)
        {
            CaminaIzquierda();

        }
        else if (!RemotePlayV)
        {

            ParaWalk();
        }
        if (!RemotePlayV && DownScript.Up2)
        {

            AgachaF();
        }
        else if (!RemotePlayV && !DownScript.Up2)
        {

            LevantaF();
        }
        // Only the horizontal speed is replaced; vertical velocity is kept. For example, SpeedFix
        // 200 with a 0.02 s step gives 4 units per second.
        Vector3 Velocidad = new Vector3(Speed * Time.deltaTime, Rb.velocity.y, 0);
        Rb.velocity = Velocidad;


        //Acelenda la caida
        if (!isGrounded)
        {
            // Gravity grows by 0.2 per tick while airborne, taking about 35 ticks to go from 1 to
            // 8, so falls speed up.
            if (Rb.gravityScale < 8)
            {
                Rb.gravityScale += 0.2f;
            }
            if (EstadoActual != "Aire")
            {
                EstadosPlayer("Aire");
            }
        }
        else if (isGrounded)
        {
            // A landing counts only once vertical speed is below 3 and the state was Aire; gravity
            // then resets to 1.
            if (Rb.velocity.y < 3)
            {
                if (EstadoActual == "Aire")
                {
                    WalkOn = false;
                    EstadosPlayer("Aterriza");
                }
                Rb.gravityScale = 1;

            }

        }

        if (CrossPlatformInputManager.GetButton("Jump") && JumpScript.Up && isGrounded && JumpTrue)
        {

            JumpFunctionN();
        }
    }
    //Reaccion al perder el foco o minimizar juego pasa a pausa
    void OnApplicationPause(bool pause)
    {
        // Pauses time, audio and touch controls unless a pause is already active.
        if (pause)
        {
            if (!MainScript.PausaGeneral)
            {

                Time.timeScale = 0f;
                ObjetoPausa.SetActive(true);
                MainScript.PausaGeneral = true;
                Controls.GetComponent<Canvas>().enabled = false;
                AudioListener.pause = true;

            }

        }
    }

    void OnApplicationFocus(bool focus)
    {
        // Opens the same pause when focus is gained, unless a pause is already active.
        if (focus)
        {

            if (!MainScript.PausaGeneral)
            {
                Time.timeScale = 0f;
                ObjetoPausa.SetActive(true);
                MainScript.PausaGeneral = true;
                Controls.GetComponent<Canvas>().enabled = false;
                AudioListener.pause = true;
            }
        }
    }

    public void ControlsTrue()
    {
        Controls.GetComponent<Canvas>().enabled = true;
    }

    private void Update()
    {

        // Escape opens the pause. Once something clears PausaGeneral, the else branch resumes
        // audio.
        if (Input.GetKeyDown(KeyCode.Escape))
        {


            if (!MainScript.PausaGeneral)
            {
                Time.timeScale = 0f;
                ObjetoPausa.SetActive(true);
                MainScript.PausaGeneral = true;
                AudioListener.pause = true;
                Controls.GetComponent<Canvas>().enabled = false;

            }
        }
        else if (!MainScript.PausaGeneral && AudioListener.pause)
        {

            AudioListener.pause = false;
        }


        if (isAlive && !Clear)
        {
            // For example, with Tiempo 90 and 30.7 s elapsed the HUD shows 60; the count stops
            // once the player is dead or the stage is clear.
            TiempoResta = Mathf.FloorToInt(Time.time - EstambleceTime);
            TimeT.text = (Tiempo - TiempoResta).ToString();
        }

        // While the difference stays at 0, every frame calls the Dead state again, which its guard
        // allows.
        if (Tiempo - TiempoResta == 0)
        {
            isTouchable = false;
            EstadoActual = "Dead";
            EstadosPlayer(EstadoActual);
        }


        if (CrossPlatformInputManager.GetButton("Fire1") && FireOn && FireScript.Up)
        {
            DisparoBoronF();

        }


    }


    private void OnTriggerEnter2D(Collider2D collision)

    {

        //Raycast Down
        if (collision.gameObject.tag.Contains("Raycast") && !collision.gameObject.tag.Contains("Dow"))
        {

            // Leaving this trigger sets DownTrue back to true.
            DownTrue = false;

        }


        if (collision.gameObject.tag.Contains("Enemigo") || collision.gameObject.tag.Contains("Explosion"))
        {

            // A death destroys the held object, adds 15 s, drops the flagged items and calls
            // ValoresCero on Main.
            if (isTouchable)
            {
                EstadoActual = "Dead";

                if (GRestoGun != null)
                {
                    Destroy(GRestoGun);
                    BrazosArmas[3].SetActive(false);
                }
                isTouchable = false;
                Tiempo += 15;
                EstadosPlayer(EstadoActual);
                TiraItemsDead();
                MainScript.ValoresCero();

            }

        }

        //Para los items
        if (collision.gameObject.tag.Contains("Item"))
        {
            //Para las estrellas
            if (collision.gameObject.tag.Contains("Estrella"))
            {
                collision.gameObject.GetComponent<Star>().DetectaStar();
                StarGUI.SetActive(true);
                StarGUI.GetComponent<Animator>().SetTrigger("Gira");
            }
            else
            {
                if (collision.gameObject.tag.Contains("Llave"))
                {

                    collision.gameObject.GetComponent<Llave>().LlaveTrue();
                }
                else
                {
                    collision.gameObject.GetComponent<Item>().CaracteristicasItem();
                }
            }
        }



        //Para detectar aquello que se puede coger
        if (collision.gameObject.tag.Contains("Launch"))
        {

            GResto = collision.gameObject;
            DetectaResto = true;

        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {

        // The same death check runs each physics step, so staying inside an enemy when
        // invulnerability ends still kills.
        if (collision.gameObject.tag.Contains("Enemigo") || collision.gameObject.tag.Contains("Explosion"))
        {

            if (isTouchable)
            {
                if (GRestoGun != null)
                {
                    Destroy(GRestoGun);
                    BrazosArmas[3].SetActive(false);
                }
                isTouchable = false;
                Tiempo += 15;
                EstadoActual = "Dead";
                EstadosPlayer(EstadoActual);
                TiraItemsDead();
                MainScript.ValoresCero();


            }



        }


        //Raycast
        if (collision.gameObject.tag.Contains("Raycast") && !collision.gameObject.tag.Contains("Dow"))
        {

            DownTrue = false;

        }
        else
        {
            //Detectar si esta pisando terreno
            if (collision.gameObject.tag.Contains("Platform"))
            {
                // Terreno keeps the full platform tag, which JumpFunctionN searches for "Dow".
                Terreno = collision.transform.gameObject.tag;


            }
        }
        //Para detectar aquello que se puede coger
        if (collision.gameObject.tag.Contains("Launch"))
        {

            GResto = collision.gameObject;
            DetectaResto = true;

        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        //Detectar si aun esta en terreno
        if (collision.gameObject.tag.Contains("Platform") && !isGrounded)
        {

            Terreno = "Undefined";

        }
        //Raycast
        if (collision.gameObject.tag.Contains("Raycast") && !collision.gameObject.tag.Contains("Dow"))
        {

            DownTrue = true;

        }

        //Para detectar aquello que se puede coger
        if (collision.gameObject.tag.Contains("Launch") && Arma != 3)
        {

            DetectaResto = false;

        }


    }

    public void SumaMuerte()
    {
        Muertes++;
        ZombieM.text = Muertes.ToString();
    }

    /// <summary>
    /// Stops the countdown through Clear and copies the run state into Main for the next stage; the
    /// same fields are read back by Inicializa.
    /// </summary>
    public void StageClear()
    {

        Controls.GetComponent<Canvas>().enabled = false;
        AUI.StopMusic();
        Clear = true;
        MainScript.ArmaActual = Arma;
        MainScript.ArmaAnteriorMain = ArmaAnterior;
        MainScript.ArmaSubAnteriorMain = ArmaSubAnterior;
        MainScript.TotalScore = Score;
        MainScript.ReloadS = ReloadSpeed;
        MainScript.SpeedMain = SpeedFix;
        MainScript.VidasMain = Vidas;
        MainScript.KillParcial = Muertes;
        MainScript.LiberaStage = true;
        MainScript.PasosRec = PasosRecarga;
        MainScript.PasosSp = PasosSpeed;
        for (int cont = 1; cont < Municion.Length; cont++)
        {

            MainScript.MunicionMain[cont] = Municion[cont];

        }
        print("guardaStageClear");
        MainScript.KillTotal += Muertes;
        MainScript.GuardaMuertes();
        Info.SetActive(true);
        GameOver.SetActive(true);
        Vector2 Vec = new Vector2(0, 107);
        GameOverText.gameObject.transform.localPosition = Vec;
        GameOverText.text = "Stage Clear";
        Vector2 Vec2 = new Vector2(0, -120);
        GameOverButtonText.gameObject.transform.parent.localPosition = Vec2;
        GameOverButtonText.text = "Done";

    }



    /// <summary>
    /// With lives left and no time remaining it shows Time Over, because Vidas is still positive
    /// when the GameOver state runs; with time left it respawns. Vidas drops after either. At 0
    /// lives, Vidas becomes -1 and the GameOver state shows Game Over.
    /// </summary>
    public void EvaluateGameOver()
    {
        if (Vidas > 0)
        {
            if (Tiempo - TiempoResta < 1)
            {

                EstadoActual = "GameOver";
                EstadosPlayer(EstadoActual);


            }
            else
            {
                Respawn();
            }
            Vidas = Vidas - 1;
            VidasM.text = "x" + Vidas;

        }
        else
        {
            AUI.StopMusic();
            Vidas = Vidas - 1;
            VidasM.text = "x0";
            EstadoActual = "GameOver";
            EstadosPlayer(EstadoActual);
        }


    }
}
