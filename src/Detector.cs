/*
 * Passes platform contacts to a PlayerWalking component. While the player touches an object whose
 * tag contains "Platform", it marks the player grounded, re-enables jumping, resets gravity and
 * records that tag. Leaving any collider clears the grounded flag and sets the falling animation
 * flag.
 */
using UnityEngine;

public class Detector : MonoBehaviour
{
	private BoxCollider2D Bc;
    [SerializeField] private PlayerWalking PScript;
	public string TipoTerreno;
    // Start is called before the first frame update
    void Start()
    {
		Bc=GetComponent<BoxCollider2D>();
        
    }
	private void OnCollisionStay2D(Collision2D collision) {
        if(collision.gameObject.tag.Contains("Platform")){
			PScript.Animacion.SetBool("Down",false);
			PScript.isGrounded=true;
			PScript.JumpOn=true;
			PScript.Gravity=1;
			TipoTerreno=collision.gameObject.tag;
		}	
    }
	private void OnCollisionEnter2D(Collision2D collision) {
		// Stay sets isGrounded every step, so this landing branch runs only on the first touch
		// after being airborne.
		if(collision.gameObject.tag.Contains("Platform") && !PScript.isGrounded){
			PScript.JumpStop();
			PScript.AterrizaTrue();
			PScript.Animacion.SetBool("Aterriza",true);
			PScript.VerticalAcceleration=PScript.VerticalAccelerationFix;
		}
	}  
	private void OnCollisionExit2D(Collision2D collision)
	{
		PScript.isGrounded=false;
		PScript.Animacion.SetBool("Down",true);
		if(collision.gameObject.tag=="Ground"){	
		}
	}

	public void EnableTrigger(bool Enable){
		Bc.isTrigger=Enable;
	}
    // Update is called once per frame
    void Update()
    {
        
    }
}
