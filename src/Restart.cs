using UnityEngine.SceneManagement;
using UnityEngine;



/// <summary>
/// Decides where the game goes after the restart button, based on lives and whether the player is
/// alive.
/// </summary>
public class Restart : MonoBehaviour
{
    //Clase que controla la funcionalidad del botón Restart
  



	private Main MainF;
	
	private PlayerMainScript PScript;

	public int StageNumber;

	public int WorldNumber;

	public string[] Mapas;


	void Awake(){

           MainF = GameObject.Find("Main").GetComponent<Main>();
           PScript = GameObject.Find("Player").GetComponent<PlayerMainScript>();


           // The stage is recorded in Main on Awake, so it holds the value even if the button is
           // never pressed.
           MainF.CurrentStage = StageNumber;





}



	// Use this for initialization
	void Start ()
	{



	}

   private void SetStageNumber(int St)
   {

   }

   public void RestartF()
	{
		
		// A life count of 0 still takes the retry paths; only a negative count goes back to the
		// main menu.
		if(PScript.Vidas >= 0)
		{

		if(PScript.isAlive == false)
		{
		// Stores the scene name and lives so the "Restart" scene can come back to this level.
		MainF.CurrentScene = SceneManager.GetActiveScene().name;

		MainF.VidasMain = PScript.Vidas;

		// LoadScene takes effect at the end of the frame, so the calls below still run against the
		// current scene.
		SceneManager.LoadScene("Restart");
		
		


		MainF.CargarjArray();

		}else
		{

			MainF.CargarjArray(); //Cargar el estado guardado y anterior a  la partida
			



			// WorldNumber is 1-based: world 1 loads Mapas[0]. It must lie in 1..Mapas.Length.
			SceneManager.LoadScene(Mapas[WorldNumber - 1]);



		}

		}else
		
		{
   
		  
	    MainF.ReiniciaValoresF();

		print("RestartGuarda");

		
       // The reset values are saved before being loaded back, so the menu starts from the reset
       // state.
       MainF.GuardarMainF();

	   MainF.CargarjArray(); //Cargar el estado guardado y anterior a la restauracion

       

        SceneManager.LoadScene("Principal");

		}

        

	




  // Runs on every path, after the scene load has been requested.
  MainF.Layers = 10;
		

	}

	// Update is called once per frame
	void Update ()
	{

         
		

	}
}
