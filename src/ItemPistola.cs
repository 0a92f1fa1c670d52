using UnityEngine;

/// <summary>
/// Pickup that gives the player a gun when touched.
/// </summary>
public class ItemPistola : MonoBehaviour
{
    private PlayerMainScript PScript;
    private GameObject PlayerClon;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "Player" with PlayerMainScript before this can run.
        PlayerClon = GameObject.Find("Player");
        PScript = PlayerClon.GetComponent<PlayerMainScript>();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag=="Player")
        {
            PScript.FireOn = true;
            // Clears the ammo label once the gun is picked up.
            PScript.AmmoText.text = string.Empty;
            // Destroyed at once so the pickup fires only one time.
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
