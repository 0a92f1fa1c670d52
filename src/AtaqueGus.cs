/*
 * Runs the worm's attack hitbox. While this object is enabled it slides DetectAg left from its
 * starting point. FinAtaque then puts DetectAg and the animator back and hands control to Gusano
 * to walk and schedule the next attack.
 */
using UnityEngine;

public class AtaqueGus : MonoBehaviour
{
    [SerializeField] Gusano GusScript;
    [SerializeField] GameObject DetectAg;
    [SerializeField] Vector2 Pos;
    Vector2 Move;
    float PosX;
    private void OnEnable()
    {
        // The home position is captured on every enable, with y always reset to -0.122; FinAtaque
        // returns DetectAg here.
        Pos = new Vector2(DetectAg.gameObject.transform.localPosition.x, -0.122f);
        PosX = 0;
    }
    void Start()
    {
        PosX = 0;
    }
    public void FinAtaque()
    {
        GusScript.Animacion.SetBool("Ataque", false);
        GusScript.Animacion.SetBool("Walking", true);
        GusScript.Animacion.speed = 1;
        DetectAg.gameObject.transform.localPosition = Pos;
        gameObject.SetActive(false);
        GusScript.Arranca();
        GusScript.SorteoAtaque();
        
    }

    private void Update()
    {
        // PosX is a growing per-frame step (0, -0.005, -0.010, …), so the slide speeds up until x
        // is at or below Pos.x - 0.55; then the step drops to 0 and DetectAg stays put.
        Move = new Vector2(DetectAg.gameObject.transform.localPosition.x + PosX, DetectAg.gameObject.transform.localPosition.y);
        DetectAg.transform.localPosition = Move;

        if (DetectAg.gameObject.transform.localPosition.x > Pos.x- 0.55f)
        {
            PosX -= 0.005f;
        }
        else
        {
            PosX = 0;
        }
    }
}
