using UnityEngine;

public class Barra : MonoBehaviour
{
	[SerializeField] private PlayerMainScript PScript;
	public Animator Animacion2;
    // Start is called before the first frame update
    void Awake() {
		Animacion2=GetComponent<Animator>();
	}
    void Start() {
        
    }
	/// <summary>
	/// Animation event hooks that hand the shot timing over to the player script.
	/// </summary>
	public void PreShot(){
		PScript.InvokeShotOn();
	}
	public void Recarga(){
		
	}
	/// <summary>
	/// Clears the bar animation before the player may fire again.
	/// </summary>
	public void EnableShot(){
		Animacion2.SetBool("Barra",false);
		PScript.DisparoOn();
	}
    // Update is called once per frame
    void Update()
    {
        
    }
}
