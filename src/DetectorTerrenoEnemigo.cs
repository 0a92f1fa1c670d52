/*
 * Acts as an enemy's terrain sensor through triggers. It records the tags of platforms and
 * "Raycast" markers it overlaps, and publishes CurrentCollision each frame, preferring the marker
 * tag while one is overlapped. Touching a "Muro" tag makes EnemyScript turn via DetectaMuro.
 * GiraCan works as a one-second lock against repeated turns.
 */
using UnityEngine;

public class DetectorTerrenoEnemigo : MonoBehaviour
{
    [SerializeField] EnemyMainDef EnemyScript;
    public string CurrentCollision;
    public string RayCollision;
    public string PCollision;
    public GameObject PlatformCurrent;

	void Start()
    {
        // An empty string means no "Raycast" marker is overlapped. OnTriggerExit2D restores this
        // state.
        RayCollision = string.Empty;      
    }

	void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.gameObject.tag.Contains("Platform"))
        {
            // PCollision keeps any Platform tag, raycast ones included. PlatformCurrent only takes
            // platforms without "Raycast".
            PCollision = collision.gameObject.tag;
            if (collision.gameObject.tag.Contains("Raycast"))
            {

            }

            else
            {
                PlatformCurrent = collision.gameObject;
            }
        }

        if (collision.gameObject.tag.Contains("Raycast"))
        {
            RayCollision = collision.gameObject.tag;
        }

        // The stay path also needs TurboSpeed exactly 1, so an enemy charging at turbo speed does
        // not turn on a wall it keeps touching.
        if (collision.gameObject.tag.Contains("Muro") && EnemyScript.Baja == false && EnemyScript.TurboSpeed == 1 && EnemyScript.GiraCan == true)
        {
            EnemyScript.GiraCan = false;
            // GiraCan is cleared, then restored after one second by GiraCanTrue, so each wall
            // contact causes one turn rather than one per physics step.
            Invoke("GiraCanTrue", 1);
            EnemyScript.DetectaMuro();
        }
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
        if (collision.gameObject.tag.Contains("Muro") && EnemyScript.Baja == false && EnemyScript.GiraCan == true)
        {
            EnemyScript.GiraCan = false;
            Invoke("GiraCanTrue", 1);
            EnemyScript.DetectaMuro();
        }

    }

    void GiraCanTrue()
    {
        EnemyScript.GiraCan = true;

    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Contains("Raycast"))
        {
            RayCollision = string.Empty;
        }
    }

    void Update()
    {
        // For example, overlapping a marker with a Platform-Raycast tag reports that tag. After
        // exiting the marker, the last platform tag is reported.
        if (RayCollision != string.Empty)
        {
            CurrentCollision = RayCollision;
        }

        else
        {
            CurrentCollision = PCollision;
        }
    }
}
