/*
 * Each physics step sets the player's grounded flag from whether a LayerGround collider overlaps a
 * flat strip at this object's height. The gizmo draws a marker there.
 */
using UnityEngine;
public class DetectorPlayerGround : MonoBehaviour
{
	
	[SerializeField] private PlayerMainScript PScript;
	[SerializeField] private Transform DetectorGround;
	[SerializeField] private LayerMask LayerGround;
	private BoxCollider2D Bc;
	[SerializeField] private BoxCollider2D BcPlat;
	private PlatformEffector2D PEffector;
	public string TipoTerreno;
	
    // Start is called before the first frame update
    void Start()
    {
		Bc=GetComponent<BoxCollider2D>();
    }
	private void FixedUpdate()
    {
		// Both corners share one y; at x 3 the strip runs from x 2.3 to 3.7.
		PScript.isGrounded=Physics2D.OverlapArea(new Vector2(transform.position.x -0.7f,transform.position.y),new Vector2(transform.position.x +0.7f,transform.position.y),LayerGround);
    }
    void OnDrawGizmos() {
		Gizmos.color = new Color(1, 0, 0);
        Gizmos.DrawCube(new Vector2(transform.position.x,transform.position.y), new Vector2(1,0.01f));
	}
}
