using UnityEngine;

public class ZombiMancha : MonoBehaviour {


    //Animations
    public Animator Animacion;

    //int
    public int Vidas;

    // Use this for initialization
    void Start () {
        Animacion = GetComponent<Animator>();
        Animacion.speed = 0;
    }

    /// <summary>
    /// Animates only while Vidas is below the given value; otherwise it holds the frame.
    /// </summary>
    public void Parar(int Vida) {
        if (Vidas < Vida) {
            Reanudar();
        } else {
            Animacion.speed = 0;
        }
        
    }

    public void Reanudar() {
        Animacion.speed = 1;
    }

    // Update is called once per frame
    void Update () {

    }
}
