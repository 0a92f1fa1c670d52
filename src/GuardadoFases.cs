/*
 * Holds integer arrays for six phases, and its two public methods hand this object to
 * ControlGuardado to save or load them.
 */
using UnityEngine;

public class GuardadoFases : MonoBehaviour
{
    public int[] Fase1;
    public int[] Fase2;
    public int[] Fase3;
    public int[] Fase4;
    public int[] Fase5;
    public int[] Fase6;





    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void GuardaFases()
    {
        ControlGuardado.GuardaPartida(this);
    }

    public void CargaFases()
    {
        ControlGuardado.CargaPartida(this);

    }
}
