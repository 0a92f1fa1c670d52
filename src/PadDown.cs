/*
 * Down pad of the same three-way set. UpCondicional takes the selection when allowed, UpFalse
 * releases it and UpTrue forces it, and the two that select also set the partner pads' Can flags
 * and alpha.
 */
using UnityEngine;

public class PadDown : MonoBehaviour
{
    public bool Up2;
    public bool Can;

    [SerializeField]
    private Pad PadS;
    [SerializeField]
    private PadRight PadRightS;

    public CanvasRenderer Cr;


    void Start()
    {
        Cr = GetComponent<CanvasRenderer>();
        Invoke("AlphaChange", 6.0f);
    }

    void AlphaChange()
    {
        Cr.SetAlpha(0.5f);
    }

    public void UpCondicional()
    {
        if (Can)
        {
            Can = false;
            Up2 = true;
            PadS.Can = true;
            PadRightS.Can = true;

            Cr.SetAlpha(1.0f);
            PadS.Cr.SetAlpha(0.5f);
            PadRightS.Cr.SetAlpha(0.5f);
        }
    }

    public void UpFalse()
    {
        Up2 = false;
        Cr.SetAlpha(0.5f);
    }

    public void UpTrue()
    {
        // Forcing the selection re-enables only Pad's Can and leaves PadRight's as it was.
        PadS.Can = true;
        Up2 = true;
        Cr.SetAlpha(1.0f);
        PadS.Cr.SetAlpha(0.5f);
        PadRightS.Cr.SetAlpha(0.5f);

    }
}
