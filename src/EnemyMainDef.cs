/*
 * Runs one enemy as a state machine keyed by strings. Estados sets animator parameters, collider
 * mode and the movement values stored through Movimiento, and FixedUpdate turns Speed, TurboSpeed
 * and vVertical into Rb.velocity on every physics step. Start takes a sorting order from the
 * shared Main counter and keeps physics off until InicioDelayed starts the walk. FixedUpdate also
 * chases the player on the same floor and starts a fall when ground is lost. Bullet collisions add
 * to Vidas up to 4 and enter Muriendo, and PatScript is called back to schedule level changes
 * while its Up/DownCoeficiente counters are adjusted here.
 */
using UnityEngine;
using System.Collections;

public class EnemyMainDef : MonoBehaviour
{
    //Scripts
        PlayerMainScript PScript;
        /// <summary>
        /// Set only in the Cadaver state, to hand this enemy's items to the spawned remains.
        /// </summary>
        DetectorAgarre DetAg;
        [SerializeField]
        PatrullaEnemigo PatScript;
        Main MainScript;
        [SerializeField]
        DetectorTerrenoEnemigo DetectorScript;

    //Animations
        [HideInInspector]
        public Animator Animacion;

    //Others
        Rigidbody2D Rb;
        [HideInInspector]
        public BoxCollider2D Bc;
        [HideInInspector]
        public BoxCollider2D BcPlatform;
        [HideInInspector]
        public BoxCollider2D BcBullet;
        SpriteRenderer Sr;
        SpriteRenderer SrMS;

        GameObject PlayerClon;
        [SerializeField]
        GameObject Ouch;
        GameObject OuchClon;
        [SerializeField]
        GameObject Resto;
        GameObject RestoClon;
        [SerializeField]
        GameObject RestoDef;
        GameObject RestoDefClon;
        [Header("--------------------")]
        [Header("Items Enemigo")]
        [SerializeField]
        GameObject[] ItemsArray;
        [Header("--------------------")]

        [SerializeField]
        GameObject ParticleSangre;
        GameObject ParticleClon;
        [SerializeField]
        GameObject ParticleMuerte;
        [SerializeField]
        GameObject IconoLlave;
        GameObject IconoLlaveClon;
        [SerializeField]
        GameObject FreezeObject;
        GameObject FreezeClon;
        [SerializeField]
        AudioSource MelodiaSource;
        [SerializeField]
        AudioClip[] SquishAudio;

        /// <summary>
        /// Velocity rebuilt every FixedUpdate and written straight to Rb.velocity.
        /// </summary>
        Vector2 SpeedZombi;

    //Variables
        [Header("Interger")]
        public int Vidas;

        /// <summary>
        /// Damage of the last bullet, read from its DanoScript.
        /// </summary>
        int Dano;

        int TempIcon;

        [SerializeField]
        int[] IconProb;

        /// <summary>
        /// Seconds the jelly freeze lasts before EstadoNormal runs.
        /// </summary>
        [SerializeField]
        int TimeGelatina;

        /// <summary>
        /// Horizontal distance under which the player is chased.
        /// </summary>
        [SerializeField]
        int ProximidadPlayer;

        //Floats
        [SerializeField]
        [Header("Floats")]
        float DefaultSpeed;
        /// <summary>
        /// Base horizontal value before TurboSpeed and deltaTime are applied; states set it to 0 or
        /// DefaultSpeed.
        /// </summary>
        [SerializeField]
        float Speed;

        /// <summary>
        /// 1 normally, 1.6 while chasing; FixedUpdate resets it on every branch that does not
        /// chase.
        /// </summary>
        public float TurboSpeed = 1;

        /// <summary>
        /// Vertical value; 450 while Subiendo. Any nonzero value stops the ground-loss check from
        /// starting a fall.
        /// </summary>
        public float vVertical;

    //Booleanos
        [Header("Booleanos")]
        public bool Gira;

        [HideInInspector]
        public bool GiraCan;

        /// <summary>
        /// True during a climb or drop; blocks chasing, and touching a Platform while it is set
        /// ends the move.
        /// </summary>
        [HideInInspector]
        public bool Baja;

        public bool isGrounded;

        bool Defeated;

        [HideInInspector]
        public bool RandomItem;

        /// <summary>
        /// Set by a jelly hit; disables the chase until EstadoNormal clears it.
        /// </summary>
        bool Freeze;

    //Strings
        [Header("Strings")]
        public string Estado;

        /// <summary>
        /// Copied from DetectorScript.CurrentCollision in Update and FixedUpdate, and tested with
        /// Contains("Up") and Contains("Down").
        /// </summary>
        public string Terreno;

        public string RayTerreno;

    //Layers
        [Header("Layers")]
        [SerializeField]
        LayerMask LayerGround;

    /// <summary>
    /// Needs scene objects named exactly "Player" and "Main", since the lookups are chained without
    /// null checks.
    /// </summary>
    private void Awake() {
        Animacion = GetComponent<Animator>();
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerMainScript>();
        MainScript = GameObject.Find("Main").GetComponent<Main>();
        Rb = gameObject.GetComponent<Rigidbody2D>();
        Bc = GetComponent<BoxCollider2D>();
        Sr = GetComponent<SpriteRenderer>();
    }

    private void Start() {
        // Each enemy takes the next value of the shared counter, so enemies started later draw
        // above earlier ones.
        Sr.sortingOrder = MainScript.Layers;
        MainScript.Layers++;
        //Inicialización de atributos
        Vidas = 0;
        Estado = "Neutro";
        Estados(Estado);
        // Physics stays off (below) until InicioDelayed runs after MainScript.DelayInicio seconds.
        Invoke("InicioDelayed", MainScript.DelayInicio);
        //Condiciones de inicio
        Rb.simulated = false;
        Defeated = false;
        Freeze = false;
        GiraCan = true;
    }

    void InicioDelayed() {
        // Integer Random.Range excludes the maximum, so 10 to 39 is taken off; a DefaultSpeed of
        // 200 becomes 161 to 190.
        DefaultSpeed -= Random.Range(10, 40);
        Rb.simulated = true;
        Estado = "Camina";
        Estados(Estado);
        // Gira set in the inspector is cleared first so DetectaMuro toggles it back to true while
        // negating the randomized speed and mirroring the sprite.
        if (Gira) {
            Gira = false;
            DetectaMuro();
        }
    }

    //Metodo para asignar valores de movimiento a las variables de velocidad
    public void Movimiento(float FSpeed, float FTurboSpeed, float FvVertical) {
        Speed = FSpeed;
        TurboSpeed = FTurboSpeed;
        vVertical = FvVertical;
    }

    //Metodo para asignar valores de movimiento a variables de animación mediante un string
    public void Estados(string FEstados) {
        // Strings not matching a case leave everything unchanged.
        switch (FEstados) {
            // Stops movement and freezes the animation; Estado is recorded as "Camina", not
            // "Neutro".
            case "Neutro":
                //Estado del enemigo
                Estado = "Camina";
                

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 0);
                Animacion.speed = 0;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            case "Normal":
                //Estado del enemigo
                Estado = "Camina";

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 0);
                Animacion.speed = 0;

                //Movimiento
                Movimiento(0f, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;

                // Recurses: while alive, an Undefined terrain turns this into a fall, otherwise
                // into a walk; at Vidas 4 the enemy stays stopped.
                if(Terreno == "Undefined" && Vidas < 4) {
                    Estados("Cae");
                } else if (Vidas < 4) {
                    Estados("Camina");
                }
                break;
            case "Camina":
                //Estado del enemigo
                Estado = "Camina";

                //Variables de animación
                Animacion.SetBool("Walking", true);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 0);
                // Walking uses gravity 10; the look, climb and fall states use 23.
                Rb.gravityScale = 10;
                Animacion.speed = 1;

                //Movimiento
                Movimiento(DefaultSpeed, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            case "CaminaPara":
               //Estado del enemigo
                Estado = "CaminaPara";

                //Variables de animación
                Animacion.SetBool("Walking", true);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 0);
                Animacion.speed = 1;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            // Hit reaction: blood particles, SquishAudio[0], and the Zombi1Toque clip restarted
            // from time 0.
            case "Toque":
                ParticleClon = Instantiate(ParticleSangre, gameObject.transform.position, Quaternion.identity);

                //Estado del enemigo
                Estado = "Toque";

                MelodiaSource.PlayOneShot(SquishAudio[0], .7f);

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetInteger("BajaA", 0);
                Animacion.SetBool("Toque", true);
                Animacion.Play("Zombi1Toque", -1, 0);
                Animacion.speed = 1f;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            case "MiraUp":
                //Estado del enemigo
                Estado = "MiraUp";

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 2);
                Animacion.Play("Zombi1MiraUP", -1, 0);
                Rb.gravityScale = 23f;
                Animacion.speed = 1;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            case "Subiendo":
                // A climb only starts on terrain containing "Up" while grounded; otherwise a new
                // move is scheduled and the state drops back to Normal.
                if(Terreno.Contains("Up") && isGrounded) {
                    //Estado del enemigo
                    Estado = "Subiendo";

                    //Variables de animación
                    Animacion.SetBool("Walking", false);
                    Animacion.SetBool("Toque", false);
                    Animacion.SetInteger("BajaA", 2);
                    Animacion.speed = 0;

                    //Movimiento
                    Movimiento(0, TurboSpeed, 450);


                    //Condiciones
                    PatScript.UpCoeficiente = PatScript.UpCoeficiente + 1;
                    PatScript.DownCoeficiente = PatScript.DownCoeficiente - 1;
                    Baja = true;
                } else {
                    SorteaDesplazamiento();
                    Estados("Normal");
                }
                break;
            case "MiraDown":
                //Estado del enemigo
                Estado = "MiraDown";

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 1);
                Rb.gravityScale = 23f;
                Animacion.speed = 1;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            case "Bajando":

                if(Terreno.Contains("Down") && isGrounded) {
                    //Estado del enemigo
                    Estado = "Bajando";

                    //Variables de animación
                    Animacion.SetBool("Walking", false);
                    Animacion.SetBool("Toque", false);
                    Animacion.SetInteger("BajaA", 1);
                    // Collisions with the platform under the enemy are ignored so gravity carries
                    // it through; they are restored on landing in the collision handlers.
                    BcPlatform = DetectorScript.PlatformCurrent.GetComponent<BoxCollider2D>();
                    Physics2D.IgnoreCollision(Bc, BcPlatform, true);
                    Animacion.speed = 0;

                    //Movimiento
                    Movimiento(0, TurboSpeed, 0);

                    //Condiciones
                    PatScript.DownCoeficiente = PatScript.DownCoeficiente + 1;
                    PatScript.UpCoeficiente = PatScript.UpCoeficiente - 1;
                } else {
                    SorteaDesplazamiento();
                    Estados("Normal");
                }
                break;
            case "Cae":
                // Climb and drop states already adjusted the counters, so only a fall from
                // elsewhere counts here as one level down.
                if (Estado != "Subiendo" && Estado != "Bajando") {
                    PatScript.DownCoeficiente = PatScript.DownCoeficiente + 1;
                    PatScript.UpCoeficiente = PatScript.UpCoeficiente - 1;
                }

                // Continuous detection while falling at gravity 23; FixedUpdate switches back to
                // Discrete once grounded.
                Rb.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                //Estado del enemigo
                Estado = "Cae";

                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 1);
                // The clip is placed at a fixed normalized time and held there because speed is
                // set to 0.
                Animacion.Play("Zombi1MiraDown", -1, .73170733f);
                Rb.gravityScale = 23f;
                Animacion.speed = 0;

                //Movimiento
                Movimiento(0, TurboSpeed, 0);

                //Condiciones
                Baja = true;
                break;
            // Dying: untagged and moved to the SoloPlayer layer, the terrain detector is untagged
            // too, and all motion, including DefaultSpeed, is zeroed.
            case "Muriendo":
                //Estado del enemigo
                DefaultSpeed = 0;
                Estado = "Muriendo";
                ParticleClon = Instantiate(ParticleMuerte, gameObject.transform.position, Quaternion.identity);
                gameObject.tag = "Untagged";
                gameObject.layer = LayerMask.NameToLayer("SoloPlayer");
                DetectorScript.gameObject.tag = "Untagged";
                Rb.velocity = Vector2.zero;
                //Variables de animación
                Animacion.SetBool("Walking", false);
                Animacion.SetBool("Die", true);
                Animacion.SetBool("Toque", false);
                Animacion.SetInteger("BajaA", 0);
                Animacion.speed = 1;

                //Movimiento
                Movimiento(0, 0, 0);

                //Condiciones
                Baja = false;
                Bc.isTrigger = false;
                break;
            // Corpse: counts a kill, then spawns the remains and destroys this object.
            case "Cadaver":
                //Estado del enemigo
                Estado = "Cadaver";

                PScript.SumaMuerte();

                // Exact equality, so only the kill that reaches the stage target spawns the key
                // icon.
                if(PScript.Muertes == PScript.ObjetivoStage) {
                    IconoLlaveClon = Instantiate(IconoLlave, gameObject.transform.position, Quaternion.identity);
                }
                
                // The RestoDef object is only spawned when the enemy is grounded; Resto always is,
                // mirrored when Gira is set.
                if(isGrounded) {
                    RestoDefClon = Instantiate(RestoDef, transform.position, Quaternion.identity);
                }    
                RestoClon = Instantiate(Resto, transform.position, Quaternion.identity);
                if (Gira) {
                    RestoClon.transform.localScale = new Vector2(-RestoClon.transform.localScale.x, RestoClon.transform.localScale.y);
                }
                DetAg = RestoClon.GetComponent<DetectorAgarre>();
                // Copies the first three ItemsArray entries, so ItemsArray needs at least three
                // elements.
                for (int i = 0; i < 3; i++) {
                    DetAg.IconosLaunch[i] = ItemsArray[i];
                }
                StopAllCoroutines();
                Destroy(gameObject);
                break;
        }
    }

    //Metodo para preparar el cambio de estados
    public void SorteaDesplazamiento() {
        PatScript.CancelaTotal();
        PatScript.Sorteo(PatScript.TMinimo, PatScript.TMaximo);
    }

    /// <summary>
    /// Toggles facing; Speed is overwritten with the negated DefaultSpeed even when the current
    /// state had set it to 0.
    /// </summary>
    public void DetectaMuro() {
        if (Gira) {
            Gira = false;
        } else {
            Gira = true;
        }
        DefaultSpeed = DefaultSpeed * -1;
        Speed = DefaultSpeed;
        gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
    }

    private void FixedUpdate() {
        // Ends the continuous detection set by the Cae state once ground is found.
        if (isGrounded && Rb.collisionDetectionMode == CollisionDetectionMode2D.Continuous) {
            Rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
        }
    //Sensor para detectar al jugador
        //Techo
        if (PScript.isTouchable && !Freeze) {
            if (Vidas < 4) {
                // Same-floor band: player.y minus (enemy.y − 1) must lie between −0.02 and 0.025,
                // so with enemy at y 5 the player must be between 3.98 and 4.025.
                if (PlayerClon.transform.position.y - (gameObject.transform.position.y - 1) < .025) {
                    //Piso
                    if (PlayerClon.transform.position.y - (gameObject.transform.position.y - 1) > -.02) {
                        if (!Baja) {
                            if(Estado != "Toque") {
                                //Derecha
                                if (PlayerClon.transform.position.x - gameObject.transform.position.x < ProximidadPlayer
                                    && gameObject.transform.position.x < PlayerClon.transform.position.x) {
                                    if (Gira == false) {
                                        DetectaMuro();
                                    }
                                    Animacion.SetBool("Follow", true);
                                    TurboSpeed = 1.6f;
                                }
                                //Izquierda
                                else if (gameObject.transform.position.x - PlayerClon.transform.position.x < ProximidadPlayer
                                         && PlayerClon.transform.position.x < gameObject.transform.position.x) {
                                    if (Gira == true) {
                                        DetectaMuro();
                                    }
                                    Animacion.SetBool("Follow", true);
                                    TurboSpeed = 1.6f;
                                } else {
                                    Animacion.SetBool("Follow", false);
                                    TurboSpeed = 1f;
                                }
                            } else {
                                Animacion.SetBool("Follow", false);
                                TurboSpeed = 1f;
                            }
                        } else {
                            Animacion.SetBool("Follow", false);
                            TurboSpeed = 1f;
                        }
                    } else {
                        Animacion.SetBool("Follow", false);
                        TurboSpeed = 1f;
                    }
                } else {
                    Animacion.SetBool("Follow", false);
                    TurboSpeed = 1f;
                }
            } else {
                Animacion.SetBool("Follow", false);
                TurboSpeed = 1f;
            }
        } else {
            Animacion.SetBool("Follow", false);
            TurboSpeed = 1f;
        }

    //Sensor para detectar al suelo
        isGrounded = Physics2D.OverlapArea(new Vector2(transform.position.x - .7f, transform.position.y - .97f),
                                           new Vector2(transform.position.x + .7f, transform.position.y - .97f),
                                           LayerGround);

        // Losing ground while not climbing and alive starts one fall; the Estado check stops it
        // repeating each step.
        if (!isGrounded && vVertical == 0 && Vidas < 4) {
            if (Estado != "Cae") {
                DetectorScript.CurrentCollision = "Undefined";
                Estados("Cae");

                // A fall ends any freeze visual.
                if(FreezeClon != null) {
                    Destroy(FreezeClon);
                }
                
            }
        }
        //End Sensor 

    //Conversión de información a vectores 
        Terreno = DetectorScript.CurrentCollision;
        // With Speed 160, TurboSpeed 1.6 and deltaTime 0.02 the horizontal velocity is 5.12.
        SpeedZombi = new Vector2(Speed * TurboSpeed * Time.deltaTime, vVertical * Time.deltaTime);
        Rb.velocity = SpeedZombi;
    }

    private void Update() {
        // One animator layer per damage level: Vidas 2 sets layer 2 to weight 1 and layer 1 to
        // weight 0.
        Animacion.SetLayerWeight(Vidas, 1);
        if (Vidas > 0) {
            Animacion.SetLayerWeight(Vidas - 1, 0);
        }
        Terreno = DetectorScript.CurrentCollision;
        RayTerreno = DetectorScript.RayCollision;
    }

    /// <summary>
    /// Invoked TimeGelatina seconds after a jelly hit; restores walking, clears the freeze and
    /// schedules the next move.
    /// </summary>
    void EstadoNormal() {
        Estados("Normal");
        Freeze = false;
        Destroy(FreezeClon);
        SorteaDesplazamiento();
    }

    /// <summary>
    /// Landing on a platform after a drop: restores the ignored platform collision, resumes
    /// animation, lifts the enemy by 0.4 and schedules the next move.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision) {
        if(Baja && collision.gameObject.tag.Contains("Platform") && Estado == "Cae") {
            if(BcPlatform != null) {
                Physics2D.IgnoreCollision(Bc, BcPlatform, false);
                BcPlatform = null;
            }
            Baja = false;
            Animacion.speed = 1;
            gameObject.transform.localPosition = new Vector2(transform.localPosition.x,
                                                             transform.localPosition.y + .4f);
            SorteaDesplazamiento();
        }
    }

    /// <summary>
    /// ZWoman bullets are ignored for 0.1 seconds only; other bullets stay ignored.
    /// </summary>
    IEnumerator CancelIgnore() {
        yield return new WaitForSeconds(.1f);
        if (BcBullet != null) {
            Physics2D.IgnoreCollision(Bc, BcBullet, false);
            BcBullet = null;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        //Detector de muro
        if (collision.gameObject.CompareTag("Muro")) {
            // Hitting a wall mid-climb or mid-drop turns the move into a fall.
            if (Baja) {
                Estados("Cae");
            }
        }

        if(collision.gameObject.tag.Contains("Bullet")) {
            // Ignoring this bullet's collider stops the same bullet from hitting twice.
            Physics2D.IgnoreCollision(Bc, collision.gameObject.GetComponent<BoxCollider2D>(), true);
            if (collision.gameObject.name.Contains("ZWoman")) {
                BcBullet = collision.gameObject.GetComponent<BoxCollider2D>();
                StartCoroutine(CancelIgnore());
            }
            // Every Bullet-tagged object needs a DanoScript.
            Dano = collision.gameObject.GetComponent<DanoScript>().Damage;
            // Jelly does no damage: it cancels scheduled moves and any earlier unfreeze, stops the
            // enemy, replaces the freeze visual and restarts the timer.
            if(collision.gameObject.name.Contains("Gelatina")) {
                PatScript.CancelaTotal();
                CancelInvoke("EstadoNormal");
                Freeze = true;
                
                Estados("Neutro");
                PatScript.isMoving = false;
                if(FreezeClon != null) {
                    Destroy(FreezeClon);
                }
                FreezeClon = Instantiate(FreezeObject, gameObject.transform.position, Quaternion.identity);
                Invoke("EstadoNormal", TimeGelatina);
            } else if (Vidas + Dano < 4) {
                Vidas = Vidas + Dano;
                // No hit reaction while a freeze visual exists.
                if (FreezeClon == null) {
                    Estados("Toque");
                }
                
            } else {
                if(FreezeClon != null) {
                    Destroy(FreezeClon);
                }
                CancelInvoke("EstadoNormal");
                // Clamped to 4 even if the damage would overshoot, which keeps later Vidas < 4
                // checks false.
                Vidas = 4;
                PatScript.isMoving = false;
                MelodiaSource.PlayOneShot(SquishAudio[1], .7f);
                Estado = "Muriendo";
                Estados(Estado);
                // Disables the terrain detector so Terreno stops updating.
                DetectorScript.enabled = false;
            }
            // The Ouch popup appears for every bullet, jelly included, offset by 1 and 1.3.
            Vector2 LocateOuch = new Vector2(gameObject.transform.position.x + 1, transform.position.y + 1.3f);
            OuchClon = Instantiate(Ouch, LocateOuch, Quaternion.identity);
        }
        // Same landing handling as OnCollisionStay2D, but without the Cae check or the upward
        // nudge.
        if (Baja && collision.gameObject.tag.Contains("Platform")) {
            if (BcPlatform != null) {
                Physics2D.IgnoreCollision(Bc, BcPlatform, false);
                BcPlatform = null;
            }
            Baja = false;
            Animacion.speed = 1;
            SorteaDesplazamiento();
        }
    }
}
