/*
 * Runs a selection menu that loops the RockAudio track chosen by Musica and records the picked
 * world on Main. GoTo stops the loop, plays RockAudio[1] once, shows the loading overlay and loads
 * the named scene once that clip has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Seleccion : MonoBehaviour
{
    [SerializeField]
    private GameObject Loading;
    private Main MainScript;
    [SerializeField]
    private AudioSource MelodiaSource;
    [SerializeField]
    private AudioClip[] RockAudio;
    [SerializeField]
    private int Musica;
    private void Awake()
    {
        MainScript = GameObject.Find("Main").GetComponent<Main>();
    }
    // Start is called before the first frame update
    void Start()
    {
        Loading.SetActive(false);
        MelodiaSource.clip = RockAudio[Musica];
        MelodiaSource.loop = true;
        MelodiaSource.Play();
    }
    public void GoTo(string Scene)
    {
        MelodiaSource.Stop();
        MelodiaSource.loop = false;
        MelodiaSource.PlayOneShot(RockAudio[1], 1f);
        Loading.SetActive(true);
        StartCoroutine(Accion(Scene));
    }
    IEnumerator Accion(string Scene)
    {
        // Waiting for the clip's own length lets the one-shot play to its end before the scene
        // changes, and KillParcial on Main is zeroed just before the load.
        yield return new WaitForSeconds(RockAudio[1].length);
        MainScript.KillParcial = 0;
        SceneManager.LoadScene(Scene);
    }
    public void SetWorld(int World)
    {
        MainScript.CurrentWorld = World;
    }
    public void SetStageString(string St)
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
