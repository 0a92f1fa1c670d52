/*
 * Each time the object is enabled, it moves to the Main Camera's x position while keeping its own
 * y and z.
 */
using UnityEngine;

public class PosOnEnable : MonoBehaviour
{
    GameObject Cam;
private void Awake()
    {
        Cam = GameObject.Find("Main Camera");

    }
    void OnEnable()
    {
        transform.position = new Vector3(Cam.transform.position.x, transform.position.y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
