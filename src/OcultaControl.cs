/*
 * Hides this object's Canvas at start and shows it again after Main.DelayInicio seconds, unless
 * ApareceFalse is set.
 */
using UnityEngine;

public class OcultaControl : MonoBehaviour
{
    [SerializeField]
    private Main MainScript;

    [SerializeField]
    private bool ApareceFalse;






    private void Awake()
    {
        MainScript = GameObject.Find("Main").GetComponent<Main>();
    }
    // Start is called before the first frame update
    private void Start()
    {
        this.GetComponent<Canvas>().enabled = false;
        // The delay is read now, so later changes to DelayInicio do not move this call.
        Invoke("habilitaCanvas", MainScript.DelayInicio);
    }
    void habilitaCanvas()
    {
        if (!ApareceFalse)
        {
            this.GetComponent<Canvas>().enabled = true;
        }
    }

    void Update()
    {

    }
}
