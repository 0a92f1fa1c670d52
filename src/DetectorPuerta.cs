/*
 * A door trigger that opens only for the object tagged Player, and only while PScript.LlaveOro is
 * set. It plays a sound, hides the player's arrow, and one second later hides Puerta and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetectorPuerta : MonoBehaviour
{
    PlayerMainScript PScript;
    [SerializeField]
    GameObject Puerta;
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

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (PScript.LlaveOro)
            {
                MelodiaSource.PlayOneShot(ShotAudio, 0.7f);
                // Each re-entry before this call fires plays the sound again and queues another
                // DestroyThis.
                Invoke("DestroyThis", 1f);
                PScript.DesapareceArrow();
            }
        }
    }

    void DestroyThis()
    {
        Puerta.SetActive(false);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
