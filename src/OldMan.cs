/*
 * Runs an enemy that patrols sideways, turns at walls, charges the player and dies after enough
 * bullet damage. Estados is the state switch: it records EstadoActual, sets animator flags and the
 * rigidbody velocity. Its Cadaver branch replaces the enemy with remains and an item ball. Bullet
 * hits add to Vidas, which Update maps onto animator layers. FixedUpdate compares positions with
 * the player each step to choose between normal pace and the charge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OldMan : MonoBehaviour {
	public Rigidbody2D Rb;
	private BoxCollider2D Bc;
	public Animator Anim;
	private PlayerMainScript PScript;
	private GameObject PlayerClon;
	private Main MainScript;
	private DetectorAgarre DetAg;
	private BoxCollider2D BcBullet;
	[SerializeField] private GameObject ParticleDead;
	private GameObject ParticleDeadClon;
	[SerializeField] private GameObject ParticleBlood;
	private GameObject ParticleBloodClon;
	[SerializeField] private GameObject Explosion;
	private GameObject ExplosionClon;
	[SerializeField] private GameObject Resto;
	private GameObject RestoClon;
	[SerializeField] private GameObject Bola;
	private GameObject BolaClon;
	[SerializeField] private GameObject[] ItemsArray;
	[SerializeField] private GameObject IconoLlave;
	private GameObject IconoLlaveClon;
	[SerializeField] private GameObject FreezeObject;
	private GameObject FreezeClon;
	/// <summary>
	/// Facing flag: true pairs with Vel -1, false with Vel 1; Start resolves a false value by
	/// flipping the sprite once.
	/// </summary>
	[SerializeField] private  bool Gira;
	private bool GiraCan;
	private bool Grunido;
	public bool Tranquilo;
	private bool Muerte;
	private bool Freeze;
	private bool Defeated;
	private int Vel;
	/// <summary>
	/// Damage taken, from 0 up to 5; Start resets it to 0, and Update uses it as an animator layer
	/// index.
	/// </summary>
	[SerializeField] private int Vidas;
	private int Dano;
	[SerializeField] private int DistanciaAtaque;
	[SerializeField] private int TimeGelatina;
	[SerializeField] private AudioSource MelodiaSource;
	[SerializeField] private AudioClip[] SquishAudio;
	private string EstadoActual;
	[SerializeField] private float TurboSpeed;
    void Start() {
		Vidas =0;
		Vel=-1;
		MainScript=GameObject.Find("Main").GetComponent<Main>();
		PlayerClon=GameObject.Find("Player");
		PScript=PlayerClon.GetComponent<PlayerMainScript>();
		Rb=GetComponent<Rigidbody2D>();
		Bc=GetComponent<BoxCollider2D>();
		Anim=GetComponent<Animator>();
		gameObject.GetComponent<SpriteRenderer>().sortingOrder=MainScript.Layers;
		if (!Tranquilo) {
			Invoke("InicioDelayed",MainScript.DelayInicio);
		}
		
		Grunido=false;
		Muerte=false;
		Freeze=false;
		GiraCan=true;
		if(!Gira){
			Gira=true;
			GiraF();
		}
	}
	void InicioDelayed(){
		Estados("Walking");
	}
	public void Estados(string Estado){
		switch (Estado){
			case "Normal":
			EstadoActual="Normal";
			Rb.velocity=Vector2.zero;
			Anim.SetBool("Normal",true);
			break;
			case "Walking":
			EstadoActual="Walking";
			Anim.SetBool("Normal",false);
			// Velocity is set on entering Walking; with TurboSpeed 1.8, Vel -1 and a 0.02 s step
			// it is 100*1.8*-1*0.02 = -3.6.
			Rb.velocity=new Vector2(100*TurboSpeed*Vel*Time.fixedDeltaTime,0);
			break;
			case "AndaPara":
			EstadoActual="Para";
			Anim.SetBool("Normal",false);
			Rb.velocity=Vector2.zero;
			break;
			case "Toque":
			EstadoActual="Toque";
			Anim.SetBool("Normal",false);
			MelodiaSource.Stop();
			Grunido=false;
			Anim.SetTrigger("Toque");
			Rb.velocity=Vector2.zero;
			break;
			case "Muerte":
			EstadoActual="Muerte";
			Anim.SetBool("Normal",true);
			ParticleDeadClon=Instantiate(ParticleDead,transform.position,Quaternion.identity);
			Muerte=true;
			Rb.velocity=Vector2.zero;
			TurboSpeed=0;
			Anim.SetBool("Muerte",true);
			break;
			case "Cadaver":
			// Counts the kill, spawns remains and a ball, and copies the first three ItemsArray
			// entries into the ball's DetectorAgarre before destroying this enemy. Both arrays
			// need three slots.
			PScript.SumaMuerte();
			// Equality makes the key icon appear only for the kill that reaches the stage target
			// exactly.
			if (PScript.Muertes==PScript.ObjetivoStage)
			{
				IconoLlaveClon=Instantiate(IconoLlave,gameObject.transform.position,Quaternion.identity);
			}
			RestoClon =Instantiate(Resto,transform.position,Quaternion.identity);
			BolaClon=Instantiate(Bola,transform.position,Quaternion.identity);
			
			if (Gira)
			{
				BolaClon.transform.localScale=new Vector2(-BolaClon.transform.localScale.x,BolaClon.transform.localScale.y);
			}
			
			DetAg=BolaClon.GetComponent<DetectorAgarre>();
			for (int x=0;x<3;x++)
			{
				DetAg.IconosLaunch[x]=ItemsArray[x];
				
			}
			Destroy(this.gameObject);
			break;
		}
	}
	/// <summary>
	/// Mirrors the sprite and swaps Gira and the sign of Vel together; it does nothing once Muerte
	/// is set.
	/// </summary>
	private void GiraF(){
		if(!Muerte){
			if(Gira){
				gameObject.transform.localScale=new Vector2(-gameObject.transform.localScale.x,gameObject.transform.localScale.y);
				Gira=false;
				Vel=1;
			}else{
				gameObject.transform.localScale=new Vector2(-gameObject.transform.localScale.x,gameObject.transform.localScale.y);
				Gira=true;
				Vel=-1;
			}
		}
	}
	/// <summary>
	/// Ends a freeze: restores animation speed, returns to Normal and removes the freeze object.
	/// </summary>
	private void EstadoNormal(){
		Estados("Normal");
		Anim.speed=1;
		Tranquilo=false;
		Freeze=false;
		Destroy(FreezeClon);
	}
	/// <summary>
	/// Re-enables collision with the stored ZWoman bullet 0.1 s after the hit; only the latest one
	/// is kept.
	/// </summary>
	private IEnumerator CancelIgnore(){
		yield return new WaitForSeconds(0.1f);
		if (BcBullet!=null)
		{
			Physics2D.IgnoreCollision(Bc,BcBullet, false); 
			BcBullet=null;
		}
	}
	private void OnCollisionEnter2D(Collision2D collision){
		// GiraCan and the one-second GiraCanTrue invoke limit wall turns to one per second.
		if(collision.gameObject.tag.Contains("Muro")&& !Muerte && GiraCan){
			GiraCan=false;
			Invoke("GiraCanTrue",1);
			GiraF();
		}
		if(collision.gameObject.tag.Contains("Bullet") && !Muerte) {
			Physics2D.IgnoreCollision(Bc,collision.gameObject.GetComponent<BoxCollider2D>(), true);
			if(collision.gameObject.name.Contains("ZWoman")){
				BcBullet=collision.gameObject.GetComponent<BoxCollider2D>();
				StartCoroutine(CancelIgnore());
			}

			Dano=collision.gameObject.GetComponent<DanoScript>().Damage;
			// A Gelatina hit freezes instead of damaging; cancelling and rescheduling EstadoNormal
			// restarts the TimeGelatina timer on each hit.
			if(collision.gameObject.name.Contains("Gelatina"))
			{
				CancelInvoke("EstadoNormal");
				Freeze=true;
				Anim.speed=0;
				Estados("Normal");
				Tranquilo=true;
				Destroy(FreezeClon);
				FreezeClon=Instantiate(FreezeObject,gameObject.transform.position,Quaternion.identity);
				Invoke("EstadoNormal",TimeGelatina);
			}
			else if (Vidas+Dano >= 5)
			{
				// Lethal hit: Vidas 3 and Dano 2 give 5, so the freeze object and its pending thaw
				// go, Vidas is capped at 5 and death starts.
				if (FreezeClon!=null)
				{
					Destroy(FreezeClon);
				}
				CancelInvoke("EstadoNormal");
				Vidas=5;
				Estados("Muerte");
			}
			else 
			{
				if(FreezeClon==null){
					Estados("Toque");
				}
				Vidas+=Dano;
				ParticleBloodClon=Instantiate(ParticleBlood,transform.position,Quaternion.identity);				
			}
		}
	} 
	private void OnCollisionStay2D(Collision2D collision) {
		// Ongoing wall contact turns the enemy only at normal pace (TurboSpeed 1), not while
		// charging.
		if (collision.gameObject.tag.Contains("Muro")&& TurboSpeed==1 && !Muerte && GiraCan)
		{
			GiraCan=false;
			Invoke("GiraCanTrue",1);
			GiraF();
		}
	}
	private void GiraCanTrue(){
		GiraCan=true;
	}

	private void FixedUpdate() {
		if(PScript.isTouchable && !Muerte && !Freeze)
		{
			if(Vidas<5)
			{
				// Same-level test: with this enemy at y 2, the player's y must lie between 0.98
				// and 1.025.
				if((PlayerClon.transform.position.y-(gameObject.transform.position.y-1)<0.025) && ((PlayerClon.transform.position.y-(gameObject.transform.position.y-1)) > -0.02))
				{
					// Player to the right within DistanciaAtaque: face Vel 1, grunt once and
					// charge at 1.8.
					if(PlayerClon.transform.position.x-gameObject.transform.position.x<DistanciaAtaque && gameObject.transform.position.x<PlayerClon.transform.position.x) 
					{	
						if(EstadoActual=="Normal"){
							Estados("Walking");
						}
						if(Gira){
							GiraF();
						}
						if(!Grunido && EstadoActual !="Toque"){
							Grunido=true;
							MelodiaSource.clip=SquishAudio[0];
							MelodiaSource.Play();
						}
						TurboSpeed=1.8f;
						Anim.SetBool("Turbo",true);
					}else if (gameObject.transform.position.x-PlayerClon.transform.position.x<DistanciaAtaque && PlayerClon.transform.position.x<gameObject.transform.position.x)
					{
						if(EstadoActual=="Normal"){
							Estados("Walking");
						}										
						if(!Gira){
							GiraF();
						}
						if(!Grunido && EstadoActual !="Toque"){
							Grunido=true;
							MelodiaSource.clip=SquishAudio[0];
							MelodiaSource.Play();
						}
						TurboSpeed=1.8f;
						Anim.SetBool("Turbo",true);
					}
					else{
						MelodiaSource.Stop();
						Grunido=false;
						TurboSpeed=1f;
						Anim.SetBool("Turbo",false);
					}
				}
				else{
					MelodiaSource.Stop();
					Grunido=false;
					TurboSpeed=1f;
					Anim.SetBool("Turbo",false);
				}
			}
			else
			{
				MelodiaSource.Stop();
				Grunido=false;
				TurboSpeed=1f;
				Anim.SetBool("Turbo",false);
			}
		}
	}
	// Update is called once per frame
	void Update()
	{
		// Shows the layer for the current damage and hides the one below; Vidas 3 gives layer 3
		// weight 1 and layer 2 weight 0. The Animator needs layers 0 to 5.
		Anim.SetLayerWeight(Vidas,1);
		if(Vidas>0){
			Anim.SetLayerWeight(Vidas-1,0);
		}
		
	}
}
