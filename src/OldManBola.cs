/*
 * Counts down to an explosion: Palpita reschedules itself with shrinking delays and then spawns
 * the explosion and has DetAg launch the items.
 */
using UnityEngine;

public class OldManBola : MonoBehaviour
{
	private Animator Anim;
	[SerializeField] private DetectorAgarre DetAg;
	public float CuentaAtras;
	[SerializeField] private GameObject Explosion;
	private GameObject ExplosionClon;
	
	void Awake() {
		Anim=GetComponent<Animator>();
	}

	// Start is called before the first frame update
	void Start()
	{
		Invoke("Palpita",1.5f);
	}
	public void Palpita(){
		Anim.SetBool("Palpita",true);
		// With CuentaAtras 1, the waits are 1 s and then 0.75 s, and the explosion comes when it
		// reaches 0.5.
		if(CuentaAtras>0.5f){
		Invoke("Palpita",CuentaAtras);
		CuentaAtras-=0.25f;
		}
		else 
		{
			ExplosionClon=Instantiate(Explosion,transform.position ,Quaternion.identity);
			DetAg.LaunchItems();
		}
	}
	public void PalpitaFalse(){
		Anim.SetBool("Palpita",false);
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
