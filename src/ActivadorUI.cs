/*
 * Turns on a UI object at load and plays a looping track on this object's AudioSource, picked by
 * the current world read from Main.
 */
using UnityEngine;

public class ActivadorUI : MonoBehaviour
{
    [SerializeField] private GameObject UIObject;
    Main MainS;
    AudioSource MelodiaSource;
    [SerializeField] private AudioClip[] Canciones;
    private void Awake()
    {
        MainS = GameObject.Find("Main").GetComponent<Main>();
        UIObject.SetActive(true);
        MelodiaSource = GetComponent<AudioSource>();
    }

    public void StartMusic()
    {
        // CurrentWorld counts from 1, so world 1 plays Canciones[0] and world 3 plays
        // Canciones[2].
        MelodiaSource.clip = Canciones[MainS.CurrentWorld - 1];
        MelodiaSource.loop  = true;
        MelodiaSource.Play();
    }

    public void StopMusic()
    {
        MelodiaSource.Stop();
    }
}
