/*
 * Dispara raises the Disparo flag only while the object is active; InstaDisparo lowers it and
 * calls the player's MetralletaF.
 */
using UnityEngine;


public class Metralleta : MonoBehaviour
{
	public Animator Animacion;
	[SerializeField] private PlayerMainScript PScript;
    // Start is called before the first frame update
    void Start()
    {
		Animacion=gameObject.GetComponent<Animator>();
		Animacion.SetBool("Disparo",false);
    }

	public void Dispara(){
		if (gameObject.activeSelf)
		{
			Animacion.SetBool("Disparo",true);
		}
		
	}
	public void InstaDisparo(){
		Animacion.SetBool("Disparo",false);
		PScript.MetralletaF();
	}

}
