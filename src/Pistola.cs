using UnityEngine;

public class Pistola : MonoBehaviour
{
	public Animator Animacion;
	[SerializeField] private PlayerMainScript PScript;
	/// <summary>
	/// Fetched on each enable, and the firing flag is reset so a re-enabled weapon never starts
	/// mid-shot.
	/// </summary>
	void OnEnable() {
		Animacion=gameObject.GetComponent<Animator>();
		Animacion.SetBool("Disparo",false);
	}
	// Start is called before the first frame update
	void Start(){
		
	}
	/// <summary>
	/// Animation events that end the firing animation and hand control back to the player script.
	/// </summary>
	public void DisparoFalge(){
		PScript.AnimaArmas=false;
		PScript.InvokeShotOn();
	}
	public void Dispara(){
		if (gameObject.activeSelf)
		{
		Animacion.SetBool("Disparo",true);
		}
	}
	public void DisparaFalse(){
		Animacion.SetBool("Disparo",false);
		PScript.InvokeShotOn();
	} 
	// Update is called once per frame
	void Update(){
		
	}
}
