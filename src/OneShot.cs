using UnityEngine;

public class OneShot : MonoBehaviour
{
	public Animator Animacion;
	[SerializeField] private PlayerMainScript PScript;
    // Start is called before the first frame update
    [SerializeField]
    void OnEnable(){
		Animacion=gameObject.GetComponent<Animator>();
		
	}

	void Start()
    {
		
    }
	/// <summary>
	/// End-of-shot animation event: re-arms firing and switches back to the weapon held before.
	/// </summary>
	public void FireOnTrue(){
		Animacion.SetBool("Dispara",false);
		PScript.InvokeShotOn();
		PScript.CambioArma(PScript.ArmaAnterior,1);
	}
	public void Dispara(){
		Animacion.SetBool("Dispara",true);
	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
