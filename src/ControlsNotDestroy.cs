using UnityEngine;

public class ControlsNotDestroy : MonoBehaviour
{

    public static ControlsNotDestroy ControlsND;

    private void Awake()
    {
        // The first instance persists across scene loads; any later copy destroys itself, so only
        // one survives.
        if(ControlsND == null)
        {
            ControlsND = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (ControlsND != this)
        {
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

    }
}
