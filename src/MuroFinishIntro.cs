using UnityEngine;
using UnityEngine.SceneManagement;

public class MuroFinishIntro : MonoBehaviour
{

    [SerializeField]
    private RemoteIntro Ri;

    // Start is called before the first frame update
     void Start()
    {
    
    }

    /// <summary>
    /// Matches any tag that contains "Player", not only an exact "Player" tag.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Contains("Player"))
        {
            // Fires only when Ri.Pasos is exactly 35.
            if (Ri.Pasos == 35)
            {
            }
        }
    }






    // Update is called once per frame
    void Update()
    {
        
    }
}
