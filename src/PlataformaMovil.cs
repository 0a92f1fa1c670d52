/*
 * A platform that shuttles along its local X or Y axis between 0 and PosX or PosY, pausing
 * DelayMov seconds at each end. FixedUpdate writes Conv into the local position and advances it by
 * Vel times Camb. Camb is 0 while waiting, so the platform holds still until the Movimiento
 * coroutine sets it to 1 and reverses Vel. Cambia records which end the platform is heading for.
 * Objects that touch it are parented to it so they ride along.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlataformaMovil : MonoBehaviour
{
    [SerializeField]
    float PosX;
    [SerializeField]
    float PosY;
    [SerializeField]
    float Vel;
    [SerializeField]
    float VelY;
    [SerializeField]
    float DelayMov;

    [SerializeField]
    bool Vertical;
    [SerializeField]
    bool Horizontal;

    [SerializeField]
    float Conv;

    int Camb;
    bool Cambia;

    [SerializeField]
    AudioClip MovimientoClip;
    [SerializeField]
    AudioSource MSource;
    Main MainS;
    void Start()
    {
        MainS = GameObject.Find("Main").GetComponent<Main>();
        Camb = 0;
        Cambia = false;
        StartCoroutine(Movimiento(DelayMov));
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        collision.gameObject.transform.parent = transform;
       
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        collision.gameObject.transform.parent = transform;
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Setting the parent to null moves the rider to the scene root, not back to any parent it
        // had before landing.
        collision.gameObject.transform.parent = null;
    }
    IEnumerator Movimiento(float Sec) //Espera al primer movimiento
    {
        yield return new WaitForSeconds(Sec);
        Camb = 1;
        // Each wait ends by reversing Vel. With Vel 0.1, the platform moves 0.1 units per physics
        // step, alternating direction after every pause.
        Vel *= -1;
        MSource.clip = MovimientoClip;
        MSource.Play();
    }
    
    void Update()
    {
        if (MainS.PausaGeneral)
        {
            return;
        }
    }

    private void FixedUpdate()
    {
        if (Horizontal)
        {
            // The position is written before Conv advances, so each step shows the value from the
            // step before.
            gameObject.transform.localPosition = new Vector2(Conv, transform.localPosition.y);
            Conv += (Vel * Camb);
            // Passing PosX while heading out (Cambia true) clamps the platform there, stops it and
            // starts a wait. Dropping below 0 while heading back clamps it at 0 and sets Cambia
            // for the trip out.
            if ((gameObject.transform.localPosition.x > PosX) && Cambia)
            {
                Cambia = false;
                Conv = PosX;
                Camb = 0;
                gameObject.transform.localPosition = new Vector2(PosX, transform.localPosition.y);
                StartCoroutine(Movimiento(DelayMov));
                MSource.Stop();
                
            }
            else if ((gameObject.transform.localPosition.x < 0.0f) && (Cambia == false))
            {
                Cambia = true;
                Conv = 0f;
                Camb = 0;
                gameObject.transform.localPosition = new Vector2(0, transform.localPosition.y);
                StartCoroutine(Movimiento(DelayMov));
                MSource.Stop();
                
            }
        }
        if (Vertical)
        {
            gameObject.transform.localPosition = new Vector2(transform.localPosition.x, Conv);
            Conv += (Vel * Camb);
            if ((gameObject.transform.localPosition.y > PosY) && Cambia)
            {
                Cambia = false;
                Conv = PosY;
                Camb = 0;
                gameObject.transform.localPosition = new Vector2(transform.localPosition.x, PosY);
                StartCoroutine(Movimiento(DelayMov));
                MSource.Stop();
                
            }
            else if ((gameObject.transform.localPosition.y < 0.0f) && (Cambia == false))
            {
                Cambia = true;
                Conv = 0f;
                Camb = 0;
                gameObject.transform.localPosition = new Vector2(transform.localPosition.x, 0);
                StartCoroutine(Movimiento(DelayMov));
                MSource.Stop();
                
            }
        }
    }
}
