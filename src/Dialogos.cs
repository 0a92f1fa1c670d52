/*
 * Builds a two-language table of the star-pickup conversation and copies the player's language row
 * into the TextAutoGeneric conversation. Once that conversation reports it has finished, it brings
 * back the game GUI and controls, starts the player walking through RemotePlay and hides the intro
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class Dialogos : MonoBehaviour
{
    [SerializeField]
    private TextAutoGeneric Ta;
    [SerializeField]
    private GameObject PlayerClon;
    [SerializeField]
    private RemotePlay Rp;
    [SerializeField]
    private GameObject Controles;
    [SerializeField]
    private GameObject GuiObject;
    [SerializeField]
    private GameObject Intro;

    [SerializeField]
    private Main MainS;

    [SerializeField]
    private string[,] DialogosArray = new string[3, 70];

    void Start()
    {
        // Replaces any Inspector-assigned Main with the object named "Main", which Main keeps
        // alive across scenes.
        MainS = GameObject.Find("Main").GetComponent<Main>();
        DialogosArray[1, 0] = "Telemetry tells me you have a very valuable object in front of you";
        DialogosArray[1, 1] = "It is a Turquoise Star, these objects have a very special property";
        DialogosArray[1, 2] = "If you manage to acquire one of them, the progress of the game will be save";

        DialogosArray[1, 3] = "Great, I'll pick it up";
        DialogosArray[1, 4] = "Perfect. Although you should know that the save will only be effective at the end of the stage";
        DialogosArray[1, 5] = "If you pick up a star and can not finish the stage, the game will not be saved";

        DialogosArray[1, 6] = "I'll keep it in mind Major";
        DialogosArray[1, 7] = "he Stars are located in each phase. Some are quite hidden";
        DialogosArray[1, 8] = "Collect as many as you can";

        DialogosArray[1, 9] = "Okey. Clear";

        //ESPAÑOL

        DialogosArray[0, 0] = "John, la telemetría me indica que tiene delante un objeto muy valioso";
        DialogosArray[0, 1] = "Se trata de una Estrella Turquesa, estos objetos tienen una propiedad muy especial";
        DialogosArray[0, 2] = "Si logra adquirir una de ellas, se guradará el progreso de la partida";

        DialogosArray[0, 3] = "Genial, la recogeré";
        DialogosArray[0, 4] = "Perfecto. Aunque debe saber que el guardado solo se hará efectivo al acabar la fase";
        DialogosArray[0, 5] = "Si recoge una estrella y no logra acabar la fase, la partida no se guardará";
        
        DialogosArray[0, 6] = "Lo tendré en cuenta Mayor";
        DialogosArray[0, 7] = "Las Estrellas están ubicadas en cada fase. Algunas están bastante ocultas";
        DialogosArray[0, 8] = "Recoja todas las que pueda";

        DialogosArray[0, 9] = "Recibido, corto y cierro";





        // Copies by column from the selected row; with LanguageInt 1, ConversationText[0] becomes
        // "Telemetry tells me you have a very valuable object in front of you".
        for (int i = 0; i < 12; i++)
        {
            Ta.ConversationText[i] = DialogosArray[MainS.LanguageInt, i];
        }
        // Deferred by 0.1 seconds, so scripts that read DelayInicio in their own Start before then
        // get the earlier value.
        Invoke("CambiaPres", .1f);
    }
    private void CambiaPres()
    {
        MainS.DelayInicio = 5;
    }
    void Update()
    {
        // Checked every frame, so these steps repeat on each frame while FinConvBool stays true.
        if (Ta.FinConvBool)
        {
            GuiObject.GetComponent<Canvas>().enabled = true;
            Controles.GetComponent<Canvas>().enabled = true;
            Rp.WalkOnTrue();
            Intro.SetActive(false);
        }
    }
}
