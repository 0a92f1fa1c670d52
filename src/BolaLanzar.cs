using UnityEngine;

/// <summary>
/// Holds no fields or logic; both Unity callbacks are empty.
/// </summary>
public class BolaLanzar : MonoBehaviour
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
