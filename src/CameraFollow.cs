/*
 * Moves the camera with SmoothDamp toward a target, normally the object named Player. Horizontal
 * following starts once the target passes x = -3. It uses left and right dead zones (TopeXIzq,
 * TopeXDer) and clamps the camera between x = -4 and TopeEscenario. Vertical following is
 * optional, and each axis keeps its own SmoothDamp velocity.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform Target;
    public float SmoothTime;
    [SerializeField] private float PosY;
    private Vector3 Velocity;
    private Vector3 VelocityY;
    [SerializeField] private bool FollowTrue;
    [SerializeField] private bool FollowY;
    [SerializeField] float TopeXIzq;
    [SerializeField] float TopeXDer;
    [Header("Final Escenario")]
    [Tooltip("Final del escenario y sumar 4.5f")]
    [SerializeField] float TopeEscenario;
    [SerializeField] float EncuadreIzq;
    [SerializeField] float EncuadreDer;
    [SerializeField] bool StartFollow;
    [SerializeField] bool Corta;
    private void Awake()
    {
       
        Velocity = new Vector3(0, 0, -1);
        // This overrides any value set in the Inspector; 0.54 is the resting camera height that
        // horizontal tracking always targets.
        PosY = 0.54f;
        if (FollowTrue == true)
        {
            Target = GameObject.Find("Player").GetComponent<Transform>();
        }
        Corta = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // StartFollow is only ever set to true here, so following never stops once the target has
        // passed x = -3.
        if(FollowTrue == true && StartFollow == false)
        {
            if (Target.position.x > -3)
            {
                StartFollow = true;
            }
        }

        if(FollowTrue == true && StartFollow == true)
        {
            // Left branch: the target has moved further left of the camera than TopeXIzq, or the
            // camera sits in the band -4 to 0. For example, with TopeXIzq = -1, camera at 3 and
            // target at 1, the difference is -2 < -1, so the camera eases toward x = 2.
            if((Target.position.x - transform.position.x < TopeXIzq && transform.position.x > -4) || (transform.position.x < 0 && transform.position.x >= -4))
            {
                transform.position = Vector3.SmoothDamp(transform.position, new Vector3(Target.position.x - TopeXIzq, PosY, -10), ref Velocity, SmoothTime );
                if(transform.position.x < -4)
                {
                    transform.position = new Vector3(-4, transform.position.y, transform.position.z);
                }
            }
            else if ((Target.position.x - transform.position.x > TopeXDer && transform.position.x < TopeEscenario) || transform.position.x >= TopeEscenario - 4.5f)
            {
                // Eases so the target stays TopeXDer units right of the camera centre. Any
                // overshoot past TopeEscenario is snapped back onto the limit.
                transform.position = Vector3.SmoothDamp(transform.position, new Vector3(Target.position.x - TopeXDer, PosY, -10), ref Velocity, SmoothTime);
                if (transform.position.x > TopeEscenario)
                {
                    transform.position = new Vector3(TopeEscenario, transform.position.y, transform.position.z);
                }
            }
        }

        // Above y = 1 the camera aims 1.5 below the target. Back on the low-left side (target x <
        // -1.5) it aims 1.5 above the target, but only while still higher than the 0.54 rest
        // height.
        if(FollowY == true)
        {
            if (Target.position.y > 1)
            {
                transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x, Target.position.y - 1.5f, -10), ref VelocityY, SmoothTime);
            }
            else if(Target.position.x < -1.5f)
            {
                if(transform.position.y > 0.54f)
                {
                    transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x, Target.position.y - -1.5f, -10), ref VelocityY, SmoothTime);
                }
                
            }
        }
    }
}
