/*
 * Runs the prologue scene. It hides the intro panel after 3 seconds, makes Z1 pop up when the
 * player approaches, and starts a conversation at x = -3. Once the player passes TopeFin it saves
 * through Main, plays an ending clip and loads the Select scene. One-shot flags keep each event
 * from repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Prologo : MonoBehaviour
{
    [SerializeField] GameObject PlayerClon;
    [SerializeField] GameObject Z1;
    [SerializeField] private GameObject Controles;
    [SerializeField] private GameObject GuiObject;
    [SerializeField] private GameObject Presentacion;
    [SerializeField] PlayerMainScript PScript;
    Main MainS;
    bool IniciaConv;
    bool ZEscon;
    bool FinEscena;
    [SerializeField] float TopeFin;
    [SerializeField] GameObject Conversacion;
    [SerializeField] RemotePlay Rp;
    [SerializeField] private AudioSource MelodiaSource;
    [SerializeField] private AudioClip BeepAudio;
    [SerializeField] private AudioClip ArghAudio;
    [SerializeField] private AudioClip GEnd;

    private void Awake()
    {
        MainS = GameObject.Find("Main").GetComponent<Main>();
        // Enemies that wait on Main's DelayInicio start at once in this scene.
        MainS.DelayInicio = 0;
    }
    void Start()
    {
        IniciaConv = false;
        ZEscon = false;
        StartCoroutine(DestroyP(3));
    }
    private IEnumerator DestroyP(int Sec)
    {
        yield return new WaitForSeconds(Sec);
        Presentacion.SetActive(false);
    }
    void StartConv()
    {
        MelodiaSource.Stop();
        Conversacion.SetActive(true);
    }
    void Update()
    {
        // Z1 rises only while below -5.1, once the player passes x = -1; ZEscon makes the push and
        // sound happen once.
        if(Z1.transform.position.y < -5.1f)
        {
            if(PlayerClon.transform.position.x > -1)
            {
                if (ZEscon == false)
                {
                    ZEscon = true;
                    Z1.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 500 * Time.fixedDeltaTime);
                    MelodiaSource.PlayOneShot(ArghAudio, 1);
                }
            }
        }
        // Once Z1 rises above -5.1 it is stopped and snapped to exactly -5.1, which also blocks
        // the rise branch above from running again.
        if (Z1.transform.position.y > -5.1)
        {
            Z1.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Z1.transform.position = new Vector2(Z1.transform.position.x, -5.1f);
        }


        // Hides both canvases and sets Rp.Para, then loops a beep until StartConv replaces it with
        // the conversation 2.7 seconds later.
        if (PlayerClon.transform.position.x > -3 && IniciaConv == false)
        {
            IniciaConv = true;
            GuiObject.GetComponent<Canvas>().enabled = false;
            Controles.GetComponent<Canvas>().enabled = false;
            Rp.Para = true;
            Invoke("StartConv", 2.7f);
            MelodiaSource.clip = BeepAudio;
            MelodiaSource.loop = true;
            MelodiaSource.Play();
        }
        else if (PlayerClon.transform.position.x > TopeFin && FinEscena == false)
        {
            FinEscena = true;
            GuiObject.GetComponent<Canvas>().enabled = false;
            Controles.GetComponent<Canvas>().enabled = false;
            MainS.LiberaStar = false;
            Rp.Para = true;
            // DelayInicio and LiberaStar are set before GuardarMainF runs, so those values are in
            // place when Main saves.
            MainS.DelayInicio = 5;
            MainS.GuardarMainF();
            MelodiaSource.PlayOneShot(GEnd, 1);
            // Waiting the clip's length lets the ending sound finish before the scene loads.
            Invoke("SaltaAEscena", GEnd.length);
        }
    }
    void SaltaAEscena()
    {
        SceneManager.LoadScene("Select");
    }
}
