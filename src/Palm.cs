using UnityEngine;

/// <summary>
/// This component has no behaviour of its own.
/// </summary>
public class Palm : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
