using UnityEngine;

public class Bang : MonoBehaviour
{
	private Vector2 MyPos;
	private float Vel;
    // Start is called before the first frame update
    void Start()
    {
        MyPos=gameObject.transform.position;
		Vel=0.2f;
    }

    // Update is called once per frame
    void Update()
    {
		// Rises from where it spawned, slowing by 0.01 each frame, and is destroyed at 2 units up;
		// if Vel reaches 0 before that, it never gets there.
		if(gameObject.transform.position.y<MyPos.y+2)
		{
			gameObject.transform.position=new Vector2(MyPos.x,gameObject.transform.position.y+Vel);
			Vel-=0.01f;
		}
		if (gameObject.transform.position.y>=MyPos.y+2)
		{
			Destroy(gameObject);
		}
		
    }
}
