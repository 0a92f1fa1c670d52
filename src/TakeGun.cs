/*
 * Keeps one gun pickup through a static reference and removes any duplicate. The pickup is also
 * removed, with its icon, when Main's ArmaActual is anything other than 0 or 3. Once the icon is
 * gone, the pickup removes itself in Update.
 */
using UnityEngine;

public class TakeGun : MonoBehaviour
{
    public static TakeGun TakeScript;
    Main MainS;
    [SerializeField] GameObject Icon;


    private void Awake()
    {
        // The first instance becomes the static reference; any later instance destroys its own
        // GameObject.
        if (TakeScript == null)
        {
            TakeScript = this;
        }
        else if (TakeScript != this)
        {
            Destroy(gameObject);
        }

        MainS = GameObject.Find("Main").GetComponent<Main>();
        if (MainS.ArmaActual != 0 && MainS.ArmaActual != 3)
        {
            if (Icon != null)
            {
                Destroy(Icon);
            }
            Destroy(gameObject);
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's null check is true for destroyed objects, so removing the icon also removes this
        // pickup on the next frame.
        if (Icon == null)
        {
            Destroy(gameObject);
        }
    }
}
