using UnityEngine;

public class DanoScript : MonoBehaviour
{
    /// <summary>
    /// Data-only component that carries a damage amount for other scripts to read.
    /// </summary>
    [SerializeField]
    public int Damage;
    // Start is called before the first frame update
    void Start()
    {

    }
}
