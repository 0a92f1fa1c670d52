/*
 * Saves and loads a component's serializable fields as JSON in PlayerPrefs. Every object uses the
 * single key "TotalMain", so each save replaces the last one.
 */
using UnityEngine;

public class ControlGuardado : MonoBehaviour
{
    /// <summary>
    /// ///////GUARDADO TIPO JSON
    /// </summary>
    
    public static void GuardaPartida(MonoBehaviour ScriptVariables)
    {
        PlayerPrefs.SetString("TotalMain", JsonUtility.ToJson(ScriptVariables));
    }

    public static void CargaPartida(MonoBehaviour ScriptVariables)
    {
        // With no save present, the component's current field values are left unchanged.
        if (PlayerPrefs.HasKey("TotalMain"))
        {
            JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("TotalMain"), ScriptVariables);
        }
        
    }
}
