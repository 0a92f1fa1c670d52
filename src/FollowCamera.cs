using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    GameObject CameraOb;
private void Awake()
    {
        CameraOb = GameObject.Find("Main Camera");

    }

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        // Follows the camera one unit below its centre; assigning a Vector2 sets z to zero.
        transform.position = new Vector2(CameraOb.transform.position.x, CameraOb.transform.position.y - 1);
    }
}
