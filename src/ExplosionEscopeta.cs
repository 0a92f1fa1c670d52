using UnityEngine;
public class ExplosionEscopeta : MonoBehaviour {
	[SerializeField] private PlayerMainScript PScript;
	// Start is called before the first frame update
	void Start () {

	}
	private void OnDisable () {
		
	}

	/// <summary>
	/// Animation event that removes the blast object.
	/// </summary>
	public void Destruct(){
		Destroy(this.gameObject);
	}
	public void DisparaEx(){
	}
	// Update is called once per frame
	void Update () {

	}
}
