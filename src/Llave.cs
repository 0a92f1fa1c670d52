/*
 * A key pickup. LlaveTrue either marks the player as holding the gold key, shows the arrow and
 * plays a sound (when Oro is set), or marks the bronze key; either way the key is then destroyed.
 */
using UnityEngine;

public class Llave : MonoBehaviour
{
    PlayerMainScript PScript;
    Rigidbody2D Rb;

    AudioSource MelodiaSource;
    [SerializeField]
    AudioClip SquishAudio;

    [SerializeField]
    bool Oro;
    private void Awake()
    {
        PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();
        MelodiaSource = GameObject.Find("Main").GetComponent<AudioSource>();
        Rb = GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    public void LlaveTrue()
    {
        if (Oro)
        {
            PScript.LlaveOro = true;
            PScript.ApareceArrow();
            MelodiaSource.PlayOneShot(SquishAudio, 1f);
        }
        else
        {
            PScript.LlaveBronce = true;
        }
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
