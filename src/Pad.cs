/*
 * One of three linked on-screen pad buttons that act as a single selection. Choosing one marks it
 * active at full opacity and dims the other two to half while re-enabling them. Six seconds after
 * start, each pad fades itself to half opacity.
 */
using UnityEngine;

public class Pad : MonoBehaviour
{
    public bool Up2;
    public bool Can;

    [SerializeField]
    private PadRight PadS;
    [SerializeField]
    private PadDown PadDownS;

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
            // Can goes false, so pressing the selected pad again does nothing until another pad
            // re-enables it.
            Can = false;
            Up2 = true;
            PadS.Can = true;
            PadDownS.Can = true;

            Cr.SetAlpha(1.0f);
            PadDownS.Cr.SetAlpha(0.5f);
            PadS.Cr.SetAlpha(0.5f);
        }
    }

    public void UpFalse()
    {
        Up2 = false;
        Cr.SetAlpha(0.5f);
    }

    public void UpTrue()
    {
        PadS.Can = true;
        Up2 = true;
        Cr.SetAlpha(1.0f);
        PadDownS.Cr.SetAlpha(0.5f);
        PadS.Cr.SetAlpha(0.5f);

    }
}
