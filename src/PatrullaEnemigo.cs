/*
 * Schedules the enemy's moves between levels: Sorteo picks a random delay and a direction, then a
 * coroutine calls EnemyScript.Estados with MiraUp or MiraDown once the delay ends. Terrain marked
 * only Up or only Down, or a counter at its limit, forces the direction; otherwise a coin flip
 * decides. EnemyMainDef adjusts UpCoeficiente and DownCoeficiente and cancels or restarts the
 * schedule.
 */
using UnityEngine;
using System.Collections;

public class PatrullaEnemigo : MonoBehaviour {

    //Components
    BoxCollider2D Bc;

    //Scripts
    [SerializeField]
    EnemyMainDef EnemyScript;

    //Strings
    [HideInInspector]
    public string CurrentCollision;

    //Interger
    int Baja;

    [Header("Propiedades")]

    public int TiempoDesplazamiento;

    [Tooltip("Tiempo máximo hasta iniciar movimiento")]
    public int TMaximo;

    [Tooltip("Tiempo minimo hasta iniciar movimiento")]
    public int TMinimo;

    float TimeCurrent;

    int VelVertical;

    public int Coeficiente;

    public int UpCoeficiente;

    public int DownCoeficiente;

    [Tooltip("Niveles que puede subir")]
    [SerializeField]
    int CoeficienteMax = 1000;

    [SerializeField]
    [Tooltip("Niveles que puede Bajar")]
    int CoeficienteMin = 1000;

    //Booleanos
    [Header("Booleanos")]
    public bool isMoving;

    [HideInInspector]
    public bool Inicia;

    [HideInInspector]
    public bool IniciaB;

    //Strings
    [Header("String")]
    public string CurrentClon;

    void Start () {
        Bc = GetComponent<BoxCollider2D>();
        if (isMoving) { 
            // Integer Random.Range excludes the maximum, giving a delay of 7 to 23 seconds.
            Sorteo(7, 24);
        }
    }

    //Metodo para sortear el movimiento entre niveles
    public void Sorteo(int MinF, int MaxF) {
        //Tiempo de sorteo
        TiempoDesplazamiento = Random.Range(MinF, MaxF);
        //Si esta arriba
        if ((EnemyScript.Terreno.Contains("Up") && !EnemyScript.Terreno.Contains("Down")) || DownCoeficiente >= CoeficienteMin) {
            StartCoroutine(Sube(TiempoDesplazamiento));
        
        //Si esta abajo
        } else if ((EnemyScript.Terreno.Contains("Down") && !EnemyScript.Terreno.Contains("Up")) || UpCoeficiente >= CoeficienteMax) {
            StartCoroutine(BajaF(TiempoDesplazamiento));
        //Si esta arriba o abajo, además lo sortea
        } else {
            // Yields 0 or 1 for an even choice.
            int Decide = Random.Range(0, 2);
            if (Decide == 0) {
                StartCoroutine(BajaF(TiempoDesplazamiento));
            } else {
                StartCoroutine(Sube(TiempoDesplazamiento));
            }
        }
    }

    IEnumerator Sube(int sec) {
        yield return new WaitForSeconds(sec);
        EnemyScript.Estados("MiraUp");
    }

    IEnumerator BajaF(int sec) {
        yield return new WaitForSeconds(sec);
        EnemyScript.Estados("MiraDown");
    }


    public void FinalDesplazamiento() {
        EnemyScript.Estados("Normal");
    }

    public void CancelaYSortea() {
        StopAllCoroutines();
        Sorteo(TMinimo, TMaximo);
    }

    public void CancelaTotal() {
        StopAllCoroutines();
    }

    void FixedUpdate() {
        // While Inicia is set, every scheduled move is cancelled each physics step.
        if (Inicia) {
            StopAllCoroutines();    
        }
    }
}
