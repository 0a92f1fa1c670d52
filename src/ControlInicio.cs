/*
 * Holds a Main reference assigned through the Inspector.
 */
using UnityEngine;

public class ControlInicio : MonoBehaviour
{

    [SerializeField] Main MainS;
}
