using UnityEngine;

public class AnimacionSpeed : MonoBehaviour
{
    private Animator Anim;

    private void Awake()
    {
        Anim = GetComponent<Animator>();
        // Starts frozen; nothing here starts it again.
        Anim.speed = 0f;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SpeedAnim()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
