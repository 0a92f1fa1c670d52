/*
 * Shows the total kill count, read from Main once at Start, as "Kills: N" in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuertesPrincipal : MonoBehaviour
{
    private Main MainS;

    private void Awake()
    {
        MainS = GameObject.Find("Main").GetComponent<Main>();
    }
    void Start()
    {
        this.gameObject.GetComponent<Text>().text = "Kills: " + MainS.KillTotal.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
