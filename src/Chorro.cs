using UnityEngine;

/// <summary>
/// Drives the hit-splash animation through the Animator's "Toque" bool.
/// </summary>
public class Chorro : MonoBehaviour
{
    private Animator Animacion;
    // Start is called before the first frame update
    void Start()
    {
        Animacion = GetComponent<Animator>();
        // Starts idle so the splash plays only when ToqueChorro is called.
        Animacion.SetBool("Toque", false);
    }
    public void ToqueChorro() { Animacion.SetBool("Toque", true); }
    public void StopChorro() { Animacion.SetBool("Toque", false); }
    // Update is called once per frame
    void Update()
    {
        
    }
}
