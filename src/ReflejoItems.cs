/*
 * Plays a "Reflejo" animation trigger every SecondsR seconds, for as long as the object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReflejoItems : MonoBehaviour
{
    private Animator Anim;
    [SerializeField] private int SecondsR;
    private void Awake()
    {
        Anim = GetComponent<Animator>();
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
    }

    private void Start()
    {
        StartCoroutine(SaltaReflejo(SecondsR));
    }
    private IEnumerator SaltaReflejo(int Sec)
    {
        yield return new WaitForSeconds(Sec);
        Anim.SetTrigger("Reflejo");
        // Each run starts a new coroutine and then ends, which keeps the repeat going; stopping
        // all coroutines on destroy ends it.
        StartCoroutine(SaltaReflejo(SecondsR));
    }
}
