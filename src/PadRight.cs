/*
 * Right pad of the three-way set, with the same selection rules as the others. Partner pads reach
 * its Cr directly, and Start fills Cr from this object's CanvasRenderer.
 */
using UnityEngine;

public class PadRight : MonoBehaviour
{
    public bool Up2;
    public bool Can;

    [SerializeField]
    private Pad PadS;
    [SerializeField]
    private PadDown PadDownS;

    public CanvasRenderer Cr;


    // Start is called before the first frame update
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
            PadDownS.Can = true;

            Cr.SetAlpha(1.0f);
            PadS.Cr.SetAlpha(0.5f);
            PadDownS.Cr.SetAlpha(0.5f);
        }
    }

    public void UpFalse()
    {
        Up2 = false;
        // UpFalse only clears Up2 and dims this pad, leaving Can and the partner pads untouched.
        Cr.SetAlpha(0.5f);
    }

    public void UpTrue()
    {
        PadS.Can = true;
        Up2 = true;
        Cr.SetAlpha(1.0f);
        PadS.Cr.SetAlpha(0.5f);
        PadDownS.Cr.SetAlpha(0.5f);

    }

}
