using UnityEngine;

/// <summary>
/// Has no behaviour yet; all of its Unity callbacks are empty.
/// </summary>
public class CameraScript : MonoBehaviour
{
    void Awake()
    {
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
