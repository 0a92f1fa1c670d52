/*
 * A dripping drop. After DelayGota seconds it fires the Cae trigger and plays its clip, then picks
 * a new random delay between 2.2 and 4 seconds and starts the coroutine again, so the drip keeps
 * repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gota : MonoBehaviour
{
    Animator Anim;
    [SerializeField]
    float DelayGota;
    [SerializeField]
    AudioSource MelodiaSource;
    [SerializeField]
    AudioClip Clip;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
        StartCoroutine(SueltaGota(DelayGota));
    }

    IEnumerator SueltaGota(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        Anim.SetTrigger("Cae");
        MelodiaSource.PlayOneShot(Clip, 0.5f);
        DelayGota = Random.Range(2.2f, 4f);
        StartCoroutine(SueltaGota(DelayGota));
    }
    void Update()
    {
        
    }
}
