/*
 * Clears the stage when the object tagged Player collides with it while PScript.isAlive is true.
 * It plays the clear sound at full volume and calls StageClear, and a dead player touching it
 * triggers nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetectorStageClear : MonoBehaviour
{
    PlayerMainScript PScript;
    [SerializeField]
    AudioSource MelodiaSource;
    [SerializeField]
    AudioClip ShotAudio;

    private void Awake()
    {
        PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (PScript.isAlive)
            {
                MelodiaSource.PlayOneShot(ShotAudio, 1f);
                PScript.StageClear();
            }
        }
    }
}
