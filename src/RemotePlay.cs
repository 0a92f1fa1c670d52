/*
 * Turns one-shot flags into calls on the player's PlayerMainScript. Each frame, Update reads Para,
 * Der and Izq, makes the matching walk or stop call once, and clears the flags, so a script sets a
 * flag to issue a single command.
 */
using UnityEngine;

public class RemotePlay : MonoBehaviour {

	private PlayerMainScript PScript;

	public bool Izq;

	public bool Der;

	public bool Para;




	void Awake(){

		PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();

	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// If several flags are set in the same frame, Para takes precedence over Der, and Der over
		// Izq.
		if(Para){


			Parar();



		}else if(Der){


			CDer();


		}else if(Izq){

			CIz();

		}

	}

	void CIz()
	{

	
	   PScript.RemotePlayV = true;
	   PScript.WalkOn = true;
		Izq = false;
		Der = false;

		PScript.CaminaIzquierda();

	}

	void CDer()
	{
		
	     PScript.RemotePlayV = true;
	     PScript.WalkOn = true;

		 Der = false;
		Izq = false;

		  PScript.CaminaDerecha();


	}
	
	public void Parar()
	{
		
		Para = false;
		Der = false;
		Izq = false;

		PScript.ParaWalk();

		PScript.RemotePlayV = false;
		PScript.WalkOn = false;
		

	}


	public void WalkOnTrue()
	{

         PScript.WalkOn = true;


	}


}
