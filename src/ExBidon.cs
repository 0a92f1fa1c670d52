/*
 * Helpers for the barrel explosion. TriggerOff resizes the box collider to the next square size in
 * SizeBc, Explosion plays the boom and spawns a particle prefab, and DestroyObject removes the
 * object.
 */
using UnityEngine;

public class ExBidon : MonoBehaviour
{
    BoxCollider2D Bc;
    int Contador;
    [SerializeField]
    float[] SizeBc;
    GameObject ParticleClon;
    [SerializeField]
    GameObject ParticleMuerte;
    [SerializeField]
    AudioSource MelodiaSource;
    [SerializeField]
    AudioClip BoomAudio;
    // Start is called before the first frame update
    void Start()
    {
      Bc = GetComponent<BoxCollider2D>();
      Contador = 0;
    }
    public void TriggerOff()
    {
        if (Bc != null)
        {
            Bc.size = new Vector2(SizeBc[Contador], SizeBc[Contador]);
        }
        // The index stops advancing at Length-2, so with 4 sizes it uses 0, 1 and 2 and then keeps
        // using 2.
        if (Contador < (SizeBc.Length-2))
        {
            Contador++;
        }
    }
    public void Explosion()
    {
        MelodiaSource.PlayOneShot(BoomAudio, 0.9f);
        ParticleClon = Instantiate(ParticleMuerte, transform.position, Quaternion.identity);
    }
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
