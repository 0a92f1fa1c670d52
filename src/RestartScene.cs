using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Reloads whatever scene Main records as current, so the stage restarts as soon as this scene
/// starts.
/// </summary>
public class RestartScene : MonoBehaviour
{
    private Main MainF;
    [SerializeField]
    private string[] SceneNames;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a live object named "Main" carrying Main, or Start fails before the reload.
        MainF = GameObject.Find("Main").GetComponent<Main>();
        RestartFunction();
    }
    private void RestartFunction() 
    {
        SceneManager.LoadScene(MainF.CurrentScene);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
