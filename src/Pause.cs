using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
	private Main MainS;
	private PlayerMainScript PScript;
	private ActivadorUI AUI;
	private GameObject CameraPos;
	[SerializeField] private GameObject ObjetoPausa;

	void Awake() {
		MainS=GameObject.Find("Main").GetComponent<Main>();
		PScript=GameObject.Find("Player").GetComponent<PlayerMainScript>();
		CameraPos=GameObject.Find("Main Camera");
		AUI=GameObject.Find("ContenedorUI").GetComponent<ActivadorUI>();
	}

    void Start() {
        
    }
	/// <summary>
	/// Recentres the pause panel 2 units above the camera each time it is shown.
	/// </summary>
	void OnEnable() {
		gameObject.transform.position=new Vector2(CameraPos.transform.position.x,CameraPos.transform.position.y+2);
	}
	public void ReanudaJuego(){
		Time.timeScale=1;
		MainS.PausaGeneral=false;
		ObjetoPausa.SetActive(false);
		AUI.StartMusic();
		PScript.ControlsTrue();
	}
	/// <summary>
	/// Resets and saves the game state and reloads the data before going back to the "Principal"
	/// scene, with time running again.
	/// </summary>
	public void SalePartida(){
		Time.timeScale=1;
		MainS.PausaGeneral=false;
		MainS.ReiniciaValoresF();
		print("RestartGuarda");
		MainS.GuardarMainF();
		MainS.CargarjArray();
		SceneManager.LoadScene("Principal");
	}
}
