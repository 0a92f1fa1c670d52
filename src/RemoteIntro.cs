/*
 * Runs a scripted intro. Timed Invoke calls walk the player in through RemotePlay, play beeps, and
 * open a dialogue whose lines are copied into the TextAutoTyping component in the chosen language.
 * Paso0 then steps through the dialogue and tutorial animations, usually one case per call, with
 * Pasos as the shared step counter. Update advances the steps that wait on the scene: the old man
 * reaching a spot, the old man being destroyed, or the player passing an x position. After the
 * player leaves, a zombie is spawned and a bullet is fired once the zombie crosses a point; the
 * zombie's removal reveals the title and the play button, which saves and loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RemoteIntro : MonoBehaviour
{

   /// <summary>
   /// Found by name in Awake; supplies the language index and receives the values that
   /// SaleBotonPlay and PlayGame write.
   /// </summary>
   private Main MainS;

   [SerializeField]
   private RemotePlay Rp;

   [SerializeField]
   private GameObject Player;

   [SerializeField]
   private GameObject Take;

   /// <summary>
   /// Holds the instance that IniciaMata creates from Take.
   /// </summary>
   private GameObject TakeClon;

   /// <summary>
   /// Scene object that Start destroys.
   /// </summary>
   [SerializeField]
   private GameObject TakeFalse;

   /// <summary>
   /// Paso0 and Update switch its Tranquilo flag, its Anim speed and its Estados state to start and
   /// stop the old man's walk.
   /// </summary>
   [SerializeField]
   private OldMan OldScript;

   /// <summary>
   /// Tested for null in Update: its x position ends the walk at step 3, and its destruction moves
   /// step 7 on.
   /// </summary>
   [SerializeField]
   private GameObject OldObject;

   /// <summary>
   /// PalmTrue shows it at local y 0.724, and steps 12, 17 and 31 park it at world y 500.
   /// </summary>
   [SerializeField]
   private GameObject Palm;

   /// <summary>
   /// Hidden at steps 11 and 25 and shown again at step 24.
   /// </summary>
   [SerializeField]
   private GameObject Off;


   /// <summary>
   /// Shown at step 21, animated through the "An" values 1 and 2 at steps 22 and 23, and hidden at
   /// step 24.
   /// </summary>
   [SerializeField]
   private GameObject TJump;


   /// <summary>
   /// Activated at step 24, then stepped through the "An" values 1 to 5 by steps 26 to 30.
   /// </summary>
   [SerializeField]
   private GameObject TAgarre;

   /// <summary>
   /// Its "An" value is set to 1 and 2 at steps 15 and 16, and the object is deactivated at step
   /// 20.
   /// </summary>
   [SerializeField]
   private GameObject TItems;
   
   /// <summary>
   /// Shown 1 s and hidden 7.5 s after Start.
   /// </summary>
   [SerializeField]
   private GameObject TextoPres;

   /// <summary>
   /// Inactive from Start until MuestraConv opens it.
   /// </summary>
   [SerializeField]
   private GameObject Conversation;

   /// <summary>
   /// Only its Canvas component is toggled, so the object stays active. IniciaMata and IniciaMataF
   /// enable the canvas; OldMuerto and PlayerAway disable it.
   /// </summary>
   [SerializeField]
   private GameObject Control;

   /// <summary>
   /// Start disables its Canvas, and nothing in this class enables it again.
   /// </summary>
   [SerializeField]
   private GameObject GuiObject;

   /// <summary>
   /// Prefab that ZombieSale instantiates.
   /// </summary>
   [SerializeField]
   private GameObject ZombiFirst;

   /// <summary>
   /// Null until ZombieSale runs. Update fires the bullet as this zombie advances and shows the
   /// title once the zombie is destroyed.
   /// </summary>
   private GameObject ZombiClone;

   /// <summary>
   /// A scene object, not a prefab. Update activates it and sets its velocity once, then stops and
   /// deactivates it once it passes local x -4.
   /// </summary>
   [SerializeField]
   private GameObject BalaClone;

   /// <summary>
   /// Activated when the zombie is gone after the shot.
   /// </summary>
   [SerializeField]
   private GameObject Titulo;

   /// <summary>
   /// Shown by SaleBotonPlay 2 s after the title.
   /// </summary>
   [SerializeField]
   private GameObject BotonPlay;

   /// <summary>
   /// PlayerAway deactivates it before the zombie is spawned.
   /// </summary>
   [SerializeField]
   private GameObject Muro;

   /// <summary>
   /// Receives the dialogue lines and the language index. Each step sets its NextTrue and Corte and
   /// either starts DespliegaF or calls Siguiente on it.
   /// </summary>
   [SerializeField]
   private TextAutoTyping Tat;

   /// <summary>
   /// Set true when a step starts the old man walking, and false when Update halts him.
   /// </summary>
   private bool EnemyWalk;

   /// <summary>
   /// Becomes true once, when the bullet is fired. It blocks a second shot, and it must be true
   /// before the title can appear.
   /// </summary>
   private bool SaleBala;

   /// <summary>
   /// Keeps the title, its sound and the play-button timer to a single run.
   /// </summary>
   private bool SaleTitulo;

   /// <summary>
   /// Current intro step. Start sets it to 0; Paso0 and Update advance it, and Update sets it to 36
   /// after the player leaves.
   /// </summary>
   public int Pasos;
 
   
   [SerializeField]
   private AudioSource MelodiaSource;

   [SerializeField]
   private AudioClip[] BeepAudio;


   /// <summary>
   /// Row 0 holds Spanish and row 1 English, indexed by line; row 2 is never filled.
   /// </summary>
   [SerializeField]
   private string[,] Conversaciones = new string[3,70];


   
    /// <summary>
    /// Runs before Start, so MainS is already set when Start and EstableceConversacion read
    /// LanguageInt.
    /// </summary>
    void Awake(){





       // If no active object is named Main, Find returns null and this line throws a
       // NullReferenceException.
       MainS = GameObject.Find("Main").GetComponent<Main>();




    }
   // Start is called before the first frame update
   void Start()
   {

       // Both text panels start hidden, and the Invoke calls below reveal them on a timer.
       TextoPres.SetActive(false);
       Conversation.SetActive(false);

       GuiObject.GetComponent<Canvas>().enabled = false;

      // Timeline from Start: the text is shown at 1 s, the walk begins at 3 s and the text is
      // hidden at 7.5 s. Camina then chains Para at 5 s, BeepF at 5.9 s and MuestraConv at 9 s.
      // Invoke finds these methods by name, so renaming any of them requires updating the strings.
      Invoke("MuestraTexto",1.0f);

       Invoke("OcultaTexto",7.5f);

       Invoke("Camina",3);




       // Fills Tat.ConversationText before the first Update, so the text is in place before
       // MuestraConv starts the dialogue.
       EstableceConversacion();

       Pasos = 0;

       SaleBala = false;
       SaleTitulo = false;

       // Passes the same language index that EstableceConversacion used to pick its row.
       Tat.LanguageNum = MainS.LanguageInt;

      





      // Removes this scene object; IniciaMata later spawns a Take instance.
      Destroy(TakeFalse);

      
 
    


   }


   /// <summary>
   /// Builds both language rows, then copies the row chosen by MainS.LanguageInt into
   /// Tat.ConversationText column by column.
   /// </summary>
   private void EstableceConversacion()
   {

      // Column n holds the same line in row 0 and row 1, so the copy below gives the same sequence
      // whichever language is chosen.
      Conversaciones[0,0] = "John al habla";

      Conversaciones[0,1] = "Hola John, soy el Mayor Svensson";

      Conversaciones[0,2] = "Cual es su situacion? Póngame al corriente";

      Conversaciones[0,3] = "He perdido el contacto con mis compañeros Mayor";

      Conversaciones[0,4] = "Como? Tenian ordenes de permanecer juntos!";

      Conversaciones[0,5] = "Hubo una situacion de emergencia, nos separamos y ya no supe más de ellos";

      Conversaciones[0,6] = "No fue premeditado, la situación requería hacerlo";

      Conversaciones[0,7] = "Está bien, donde se encuentra ahora?";

      Conversaciones[0,8] = "Estoy frente a la fabrica, he escuchado ruidos sospechosos ahí dentro y...";

      Conversaciones[0,9] = "Un momento, veo alguien ahí delante! Se acerca!";

      Conversaciones[0,10] = "Alto, detengase inmediatamente!!";

      

      Conversaciones[0,11] = "No atiende a razones John";

      Conversaciones[0,12] = "Actúe rápido. Recoja el arma que tiene delante";

      Conversaciones[0,13] = "Y abra fuego si es necesario";

      Conversaciones[0,14] = "A la orden";

      Conversaciones[0,15] = "Que ha sido eso?!";

      Conversaciones[0,16] = "Me atacó, tuve que disparar, no parecía humano!";

      Conversaciones[0,17] = "Está muerto...";

      Conversaciones[0,18] = "Mantenga la calma";

      Conversaciones[0,19] = "Debemos descubrir qué es lo que ocurre aquí";

      Conversaciones[0,20] = "Ahora debe entrar en la fabrica e investigar la zona";

      Conversaciones[0,21] = "Asegure el perimetro, elimine toda amenaza";

      Conversaciones[0,22] = "A la orden Mayor";

      Conversaciones[0,23] = "Pero antes debo comentarle algo. No me siento seguro con esta arma";

      Conversaciones[0,24] = "La cadencia de disparo es baja, si hay muchos enemigos puedo tener problemas";

      Conversaciones[0,25] = "Lo entiendo John";

       Conversaciones[0,26] = "Hay algo que podría ayudarle a solucionar ese problema";

       Conversaciones[0,27] = "Existen Items para mejorar la velocidad de disparo";

       Conversaciones[0,28] = "Estos Ítems se pueden obtener eliminando enemigos";

       Conversaciones[0,29] = "Cada vez que elimine a un enemigo, este liberara un item";

       Conversaciones[0,30] = "Hay varios tipos de Ítem, cada uno de ellos tiene una característica";

       Conversaciones[0,31] = "Se lo mostraré. Encienda su computadora de mano";

       Conversaciones[0,32] = "Fíjese en este Ítem";

       Conversaciones[0,33] = "Si recoje uno de estos, su velocidad de disparo aumentará";

       Conversaciones[0,34] = "Esto le dará ventaja en el combate. Puede conseguirlo abatiendo a los enemigos";

       Conversaciones[0,35] = "Comprendo, entonces cuantos más items de este tipo recoja, más rápido podré disparar";

       Conversaciones[0,36] = "Exacto. Pero no todos los enemigos poseen este Ítem, sólo algunos de ellos";

       Conversaciones[0,37] = "Como ya le he dicho, hay diferentes variedades de Ítems";

       Conversaciones[0,38] = "Fíjese en este otro, sirve para aumentar su velocidad de movimiento";

       Conversaciones[0,39] = "Cuantos más recoja más deprisa podrá correr";

       Conversaciones[0,40] = "Incluso hay Items que le daran otros tipos de arma, u objetos de valor";

       Conversaciones[0,41] = "Perfecto, entonces es importante que recoja los Ítems que van dejando los enemigos";

       Conversaciones[0,42] = "Así es. Puede conseguir mejoras, o puntuación recogiendo Ítems";

       Conversaciones[0,43] = "Si consigue reunir 1000 puntos, conseguirá una vida extra";

       Conversaciones[0,44] = "Fantástico.";

       Conversaciones[0,45] = "Hay algo más que deba saber Mayor Svensson?";

       Conversaciones[0,46] = "Sólo una cosa más";

       Conversaciones[0,47] = "Le mostraré dos habilidades que le serán de gran utilidad";

       Conversaciones[0,48] = "Cómo bajar de una plataforma";

       Conversaciones[0,49] = "Para ello primero deberá mantenerse agachado";

       Conversaciones[0,50] = "Y presionar el botón de salto mientras sigue agachado";

       Conversaciones[0,51] = "Por último, le mostraré como lanzar objetos";

       Conversaciones[0,52] = "Cuando elimina a un enemigo puede lanzar su cuerpo";

       Conversaciones[0,53] = "Esto también hará que se liberen Ítems extra";

       Conversaciones[0,54] = "Para hacerlo sólo debe situarse sobre en objeto que desea recoger";

       Conversaciones[0,55] = "Mantengase agachado";

       Conversaciones[0,56] = "Y pulse el botón de disparo";

       Conversaciones[0,57] = "Ahora ya lo ha recogido";

       Conversaciones[0,58] = "Para lanzarlo pulse el botón disparo";

       Conversaciones[0,59] = "Eso me gusta, así podré conseguir más Ítems y también dañar al enemigo";

       Conversaciones[0,60] = "Me ha sido muy útil, gracias. Ahora creo que ya estoy preparado";

       Conversaciones[0,61] = "Excelente John";

       Conversaciones[0,62] = "Ahora entre ahí y elimine las posibles amenazas";

       Conversaciones[0,63] = "Vaya con mucho cuidado";

       Conversaciones[0,64] = "Lo tendré. Corto y cierro";



       //English



       Conversaciones[1,0] = "John";

      // English row, kept in step with row 0 by index.
      Conversaciones[1,1] = "Hi John, i'm Major Svensson";

      Conversaciones[1,2] = "Where is your state? Catch me up";

      Conversaciones[1,3] = "I lost contact with the group sir";

      Conversaciones[1,4] = "What? You had orders to stay together!";

      Conversaciones[1,5] = "There was an emergency situation, we separated and i did not know more about them";

      Conversaciones[1,6] = "It was not premeditated, the situation required";

      Conversaciones[1,7] = "Okay, where are you right now?";

      Conversaciones[1,8] = "I'm in front of the factory, i've heard suspicious noises in there and ...";

      Conversaciones[1,9] = "Wait a minute, i see someone there in front! Approaches!";

      Conversaciones[1,10] = "Stop, stop immediately!";

      

      Conversaciones[1,11] = "No way John";

      Conversaciones[1,12] = "Quick. Take the weapon in front of you";

      Conversaciones[1,13] = "And open fire if necessary";

      Conversaciones[1,14] = "Yes sir";

      Conversaciones[1,15] = "What was that?!";

      Conversaciones[1,16] = "He attacked me, i had to shoot, he did not look human!";

      Conversaciones[1,17] = "Is dead...";

      Conversaciones[1,18] = "Keep calm";

      Conversaciones[1,19] = "We must discover what is happening here";

      Conversaciones[1,20] = "Now you must enter the factory and investigate the area";

      Conversaciones[1,21] = "Secure the perimeter, eliminate all threats";

      Conversaciones[1,22] = "Yes sir";

      Conversaciones[1,23] = "But first I have to tell you something sir. i do not feel safe with this weapon";

      Conversaciones[1,24] = "The firing rate is low, if there are many enemies i can have problems";

      Conversaciones[1,25] = "I understand it John";

       Conversaciones[1,26] = "There is something that could help you";

       Conversaciones[1,27] = "There are Items to improve the shooting speed";

       Conversaciones[1,28] = "These items can be obtained by eliminating enemies";

       Conversaciones[1,29] = "Each time you eliminate an enemy, it will release an item";

       Conversaciones[1,30] = "There are several types of Item, each of them has a utility";

       Conversaciones[1,31] = "I'll show you Turn on your handheld";

       Conversaciones[1,32] = "Check this item";

       Conversaciones[1,33] = "If you get one of these, your shooting speed will increase";

       Conversaciones[1,34] = "This will give you an advantage in combat. You can do it by defeating enemies";

       Conversaciones[1,35] = "I understand, so more items of this type i collect, the faster I can shoot";

       Conversaciones[1,36] = "Exact. But not all enemies have this item, only some of them";

       Conversaciones[1,37] = "As i said, there are different varieties of items";

       Conversaciones[1,38] = "Look at this other, it's to increase your movement speed";

       Conversaciones[1,39] = "The more you collect more faster you can run";

       Conversaciones[1,40] = "There are even items that will give you other types of weapons, or valuables";

       Conversaciones[1,41] = "Perfect, then it's important that you collect the items that the enemies are releasing";

       Conversaciones[1,42] = "So is. You can get improvements, or score by collecting items";

       Conversaciones[1,43] = "If you can collect 1000 points, you will get an extra life";

       Conversaciones[1,44] = "Cool.";

       Conversaciones[1,45] = "Is there something else i should know Major Svensson?";

       Conversaciones[1,46] = "Just one more thing";

       Conversaciones[1,47] = "I will show you two skills that will be very useful";

       Conversaciones[1,48] = "How to get off a platform";

       Conversaciones[1,49] = "First you must stay crouched";

       Conversaciones[1,50] = "And press the jump button while still crouching";

       Conversaciones[1,51] = "Finally, I will show you how to throw objects";

       Conversaciones[1,52] = "When you eliminate an enemy you can throw their body";

       Conversaciones[1,53] = "This will also cause extra items to be released";

       Conversaciones[1,54] = "To do this you should only place yourself in front of the object you want to collect";

       Conversaciones[1,55] = "Keep crouched";

       Conversaciones[1,56] = "And press the shot button";

       Conversaciones[1,57] = "Now you have collected it";

       Conversaciones[1,58] = "To launch just press the shot button again";

       Conversaciones[1,59] = "I like that, so I can get more items and also damage the enemy";

       Conversaciones[1,60] = "It has been very useful, thank you. Now I think I'm ready";

       Conversaciones[1,61] = "Excellent John";

       Conversaciones[1,62] = "Now enter there and eliminate all threats";

       Conversaciones[1,63] = "Be carefully";

       Conversaciones[1,64] = "Lo tendré. Clear";

 

      // Copies columns 0 to 69 of the chosen row. Only columns 0 to 64 are assigned, so slots 65
      // to 69 receive null, and a LanguageInt of 2 copies only nulls. A LanguageInt outside 0 to
      // 2, or a ConversationText shorter than 70 slots, throws IndexOutOfRangeException.
      Tat.ConversationText[0] = Conversaciones[MainS.LanguageInt,0];
      Tat.ConversationText[1] = Conversaciones[MainS.LanguageInt,1];
      Tat.ConversationText[2] = Conversaciones[MainS.LanguageInt,2];
      Tat.ConversationText[3] = Conversaciones[MainS.LanguageInt,3];
      Tat.ConversationText[4] = Conversaciones[MainS.LanguageInt,4];
      Tat.ConversationText[5] = Conversaciones[MainS.LanguageInt,5];
      Tat.ConversationText[6] = Conversaciones[MainS.LanguageInt,6];
      Tat.ConversationText[7] = Conversaciones[MainS.LanguageInt,7];
      Tat.ConversationText[8] = Conversaciones[MainS.LanguageInt,8];
      Tat.ConversationText[9] = Conversaciones[MainS.LanguageInt,9];
      Tat.ConversationText[10] = Conversaciones[MainS.LanguageInt,10];
      Tat.ConversationText[11] = Conversaciones[MainS.LanguageInt,11];
      Tat.ConversationText[12] = Conversaciones[MainS.LanguageInt,12];
      Tat.ConversationText[13] = Conversaciones[MainS.LanguageInt,13];
      Tat.ConversationText[14] = Conversaciones[MainS.LanguageInt,14];
      Tat.ConversationText[15] = Conversaciones[MainS.LanguageInt,15];
      Tat.ConversationText[16] = Conversaciones[MainS.LanguageInt,16];
      Tat.ConversationText[17] = Conversaciones[MainS.LanguageInt,17];
      Tat.ConversationText[18] = Conversaciones[MainS.LanguageInt,18];
      Tat.ConversationText[19] = Conversaciones[MainS.LanguageInt,19];
      Tat.ConversationText[20] = Conversaciones[MainS.LanguageInt,20];
      Tat.ConversationText[21] = Conversaciones[MainS.LanguageInt,21];
      Tat.ConversationText[22] = Conversaciones[MainS.LanguageInt,22];
      Tat.ConversationText[23] = Conversaciones[MainS.LanguageInt,23];
      Tat.ConversationText[24] = Conversaciones[MainS.LanguageInt,24];
      Tat.ConversationText[25] = Conversaciones[MainS.LanguageInt,25];
      Tat.ConversationText[26] = Conversaciones[MainS.LanguageInt,26];
      Tat.ConversationText[27] = Conversaciones[MainS.LanguageInt,27];
      Tat.ConversationText[28] = Conversaciones[MainS.LanguageInt,28];
      Tat.ConversationText[29] = Conversaciones[MainS.LanguageInt,29];
      Tat.ConversationText[30] = Conversaciones[MainS.LanguageInt,30];
      Tat.ConversationText[31] = Conversaciones[MainS.LanguageInt,31];
      Tat.ConversationText[32] = Conversaciones[MainS.LanguageInt,32];
      Tat.ConversationText[33] = Conversaciones[MainS.LanguageInt,33];
      Tat.ConversationText[34] = Conversaciones[MainS.LanguageInt,34];
      Tat.ConversationText[35] = Conversaciones[MainS.LanguageInt,35];
      Tat.ConversationText[36] = Conversaciones[MainS.LanguageInt,36];
      Tat.ConversationText[37] = Conversaciones[MainS.LanguageInt,37];
      Tat.ConversationText[38] = Conversaciones[MainS.LanguageInt,38];
      Tat.ConversationText[39] = Conversaciones[MainS.LanguageInt,39];
      Tat.ConversationText[40] = Conversaciones[MainS.LanguageInt,40];
      Tat.ConversationText[41] = Conversaciones[MainS.LanguageInt,41];
      Tat.ConversationText[42] = Conversaciones[MainS.LanguageInt,42];
      Tat.ConversationText[43] = Conversaciones[MainS.LanguageInt,43];
      Tat.ConversationText[44] = Conversaciones[MainS.LanguageInt,44];
      Tat.ConversationText[45] = Conversaciones[MainS.LanguageInt,45];
      Tat.ConversationText[46] = Conversaciones[MainS.LanguageInt,46];
      Tat.ConversationText[47] = Conversaciones[MainS.LanguageInt,47];
      Tat.ConversationText[48] = Conversaciones[MainS.LanguageInt,48];
      Tat.ConversationText[49] = Conversaciones[MainS.LanguageInt,49];
      Tat.ConversationText[50] = Conversaciones[MainS.LanguageInt,50];
      Tat.ConversationText[51] = Conversaciones[MainS.LanguageInt,51];
      Tat.ConversationText[52] = Conversaciones[MainS.LanguageInt,52];
      Tat.ConversationText[53] = Conversaciones[MainS.LanguageInt,53];
      Tat.ConversationText[54] = Conversaciones[MainS.LanguageInt,54];
      Tat.ConversationText[55] = Conversaciones[MainS.LanguageInt,55];
      Tat.ConversationText[56] = Conversaciones[MainS.LanguageInt,56];
      Tat.ConversationText[57] = Conversaciones[MainS.LanguageInt,57];
      Tat.ConversationText[58] = Conversaciones[MainS.LanguageInt,58];
      Tat.ConversationText[59] = Conversaciones[MainS.LanguageInt,59];
      Tat.ConversationText[60] = Conversaciones[MainS.LanguageInt,60];
      Tat.ConversationText[61] = Conversaciones[MainS.LanguageInt,61];
      Tat.ConversationText[62] = Conversaciones[MainS.LanguageInt,62];
      Tat.ConversationText[63] = Conversaciones[MainS.LanguageInt,63];
      Tat.ConversationText[64] = Conversaciones[MainS.LanguageInt,64];
      Tat.ConversationText[65] = Conversaciones[MainS.LanguageInt,65];
      Tat.ConversationText[66] = Conversaciones[MainS.LanguageInt,66];
      Tat.ConversationText[67] = Conversaciones[MainS.LanguageInt,67];
      Tat.ConversationText[68] = Conversaciones[MainS.LanguageInt,68];
      Tat.ConversationText[69] = Conversaciones[MainS.LanguageInt,69];



   }

    /// <summary>
    /// Disables only the Canvas component, leaving the Control object active.
    /// </summary>
    private void OcultaControl()
    {

      Control.GetComponent<Canvas>().enabled = false;
    

    }

   private void OcultaTexto()
   {

      TextoPres.SetActive(false);

   }

   private void MuestraTexto()
   {

      TextoPres.SetActive(true);


   }


   /// <summary>
   /// Runs 4 s after Para. It silences the beep, restores the full volume that BeepF lowered, opens
   /// the dialogue panel, and starts the first DespliegaF. The coroutine is started on Tat, so it
   /// is tied to that component rather than to this one.
   /// </summary>
   private void MuestraConv()
   {

      MelodiaSource.Stop();
      MelodiaSource.volume = 1;

      Conversation.SetActive(true);
      Tat.StartCoroutine(Tat.DespliegaF(0,1,1));
      
   }
   
   /// <summary>
   /// Setting Rp.Der makes RemotePlay.Update call CaminaDerecha on its next frame and clear the
   /// flag, so the walk is issued once; Para stops it 2 s later.
   /// </summary>
   private void Camina()

   {
   
     
      Rp.Der = true;
      Invoke("Para",2);

      MelodiaSource.clip = BeepAudio[0];


      MelodiaSource.Play();
   }

   /// <summary>
   /// Parar clears RemotePlay's flags and sets WalkOn to false, then WalkOnTrue sets WalkOn back to
   /// true. Because of that order, WalkOn ends true.
   /// </summary>
   private void Para()
   {

         MelodiaSource.Stop();
     


          Rp.Der = false;
          Rp.Parar();


          Rp.WalkOnTrue();  

         // Chains the next stage: BeepF 0.9 s later and the dialogue 4 s later.
         Invoke("MuestraConv", 4.0f);

         Invoke("BeepF",0.9f);
        

   
   }

   /// <summary>
   /// Plays clip 1 at half volume; MuestraConv restores volume 1 about 3.1 s later (4 - 0.9).
   /// </summary>
   private void BeepF()
    {

         MelodiaSource.clip = BeepAudio[1];
         MelodiaSource.volume = 0.5f;
         MelodiaSource.Play();


    }



     /// <summary>
     /// Runs 2 s after step 34 and re-enables the player controls at the end of the dialogue;
     /// unlike IniciaMata, it spawns nothing.
     /// </summary>
     private void IniciaMataF()
    {

       Control.GetComponent<Canvas>().enabled = true;
    }

    

    /// <summary>
    /// Runs 1 s after step 6. It gives the player controls and spawns Take at a fixed point; step 7
    /// then waits in Update for OldObject to be destroyed.
    /// </summary>
    private void IniciaMata()
    {

       Control.GetComponent<Canvas>().enabled = true;

       TakeClon = Instantiate(Take, new Vector2(-3.3f,-1.71f), Quaternion.identity);

      
    }


    /// <summary>
    /// Shows Palm at local y 0.724, keeping its x, and calls Paso0 after 1 s. Steps 10, 14 and 20
    /// invoke this method after 0.5 s, so the next step runs 1.5 s after each of them.
    /// </summary>
    private void PalmTrue()
    {
     
       Palm.SetActive(true);

       Palm.transform.localPosition = new Vector2(Palm.transform.localPosition.x, 0.724f);

      Invoke("Paso0",1);


       

       


    }


   /// <summary>
   /// Runs 0.5 s after Update sees the old man destroyed at step 7, by which time Pasos is already
   /// 8. It hides the controls, shows both speakers and resumes the dialogue.
   /// </summary>
   private void OldMuerto()
   {

       Control.GetComponent<Canvas>().enabled = false;

       Tat.ConvPlayerObject.SetActive(true);
       Tat.ConvBossObject.SetActive(true);

       Tat.StartCoroutine(Tat.DespliegaF(1,-1,0.5f));

       // Needs an active object named BolaOldMan(Clone) with an OldManBola component; if there is
       // none, Find returns null and this line throws a NullReferenceException.
       GameObject.Find("BolaOldMan(Clone)").GetComponent<OldManBola>().CuentaAtras = 10000000;



   }

   /// <summary>
   /// Update calls this when the player passes x 12 at step 35. It turns the controls off, removes
   /// Muro, and spawns the zombie 1.5 s later.
   /// </summary>
   public void PlayerAway()
   {

     Control.GetComponent<Canvas>().enabled = false;
     Muro.SetActive(false);
     Invoke("ZombieSale",1.5f);



   }

   /// <summary>
   /// Spawns the zombie and stores it in ZombiClone, which Update watches for the bullet and title
   /// stages.
   /// </summary>
   public void ZombieSale()
   {

     ZombiClone = Instantiate(ZombiFirst, new Vector2(-14.3f,-3.890041f), Quaternion.identity);

     ZombiClone.GetComponent<EnemyMainDef>().Gira = true;
     ZombiClone.GetComponent<PatrullaEnemigo>().isMoving = false;

     Invoke("ZombiSettings",0.5f);



   }

   /// <summary>
   /// Runs 0.5 s after Instantiate, after the clone's Awake and Start have run, so this Vidas value
   /// replaces whatever those set.
   /// </summary>
   private void ZombiSettings()
   {

     ZombiClone.GetComponent<EnemyMainDef>().Vidas = 3;




   }

   public void FinishIntroTitle()
   {

      


   }

   /// <summary>
   /// Sets IntroOK as soon as the button appears; PlayGame sets it again before saving.
   /// </summary>
   private void SaleBotonPlay()
   {

       BotonPlay.SetActive(true);
       MainS.IntroOK = true;
   }

   /// <summary>
   /// Sets IntroOK and ArmaActual first so that GuardarMainF saves them, then loads the Prologo
   /// scene.
   /// </summary>
   public void PlayGame()
   {

       MainS.IntroOK = true;
       MainS.ArmaActual = 1;

      MainS.GuardarMainF();

       SceneManager.LoadScene("Prologo");
      // LoadScene finishes loading at the end of the frame, so this print still runs in the
      // current scene.
      print("FIN DE LA INTRO!");

   }


   /// <summary>
   /// Each call runs the case for the current Pasos, and the case increments Pasos so that the next
   /// call runs the following case. Values 3, 7 and 35 have no case, because Update advances them
   /// once a scene condition is met; a call while Pasos is one of those values, or above 34, does
   /// nothing.
   /// </summary>
   public void Paso0() //Funcion principal
   {

      
      // Most cases clear Tat.NextTrue, set Tat.Corte, either start a DespliegaF coroutine or call
      // Siguiente, and then leave NextTrue set as the step requires.
      switch(Pasos)
      {


         case 0:

         Tat.NextTrue = false;
         Tat.StartCoroutine(Tat.DespliegaF(1,-1,0));
         Tat.Corte = 10;
         Pasos++;

         break;

         case 1:


         Tat.Corte = 10;

         Tat.NextTrue = false;


   

         // Starts the old man walking. Update stops him when he crosses x 5.2 while Pasos is 3,
         // the value reached after this case and case 2.
         EnemyWalk = true;

         
         OldScript.Tranquilo = false;

         OldScript.Estados("Walking");




         Pasos++;

        

         Tat.StartCoroutine(Tat.DespliegaF(1,1,0));

         break;

         // Leaves Pasos at 3, a value with no case, so the sequence waits for Update.
         case 2:

       

        
         Tat.Corte = 15;

         Tat.ConvBossObject.SetActive(false);

         Tat.Siguiente();

         Pasos++;

         

         

         break;

         

         // Reached after Update moves Pasos from 3 to 4. It restores the animation speed that
         // Update set to 0 and starts the old man walking again.
         case 4:


         Tat.NextTrue = false;

         Tat.StartCoroutine(Tat.DespliegaF(1,1,0));

    

         Tat.Corte = 15;

         OldScript.Anim.speed = 1;

         EnemyWalk = true;

         
         OldScript.Tranquilo = false;

         OldScript.Estados("Walking");


         Pasos++;




         break;

         case 5:

         Pasos++;

     

         Tat.StartCoroutine(Tat.DespliegaF(0,-1,0));

         Tat.ConvBossObject.SetActive(false);

         break;

         // Leaves Pasos at 7, which only Update advances once OldObject is destroyed; the controls
         // and Take arrive 1 s later through IniciaMata.
         case 6:

        Tat.NextTrue = false;

  

         Pasos++;

    

         Tat.Corte = 16;

         Tat.ConvPlayerObject.SetActive(false);

         Invoke("IniciaMata",1f);

         break;

         

         // Reached after Update moves Pasos from 7 to 8 once the old man is gone.
         case 8:


         Tat.NextTrue = false;

        Pasos++;

        

        Tat.Corte = 32;

        Tat.StartCoroutine(Tat.DespliegaF(0,1,0));



         break;

         case 9:


         Pasos++;

         Tat.Corte = 32;

         Tat.NextTrue = false;

         Tat.StartCoroutine(Tat.DespliegaF(0,-1,0));






         break;



         // Hides the player's speaker object and hands over to PalmTrue, which calls Paso0 again 1
         // s after it runs.
         case 10:

        Tat.NextTrue = false;

        Pasos++;
        Tat.ConvPlayerObject.SetActive(false);
        

        Invoke("PalmTrue",0.5f);

        




         break;

         // Hides Off, advances the text, and sets NextTrue so that input can move on.
         case 11:

         Pasos++;
         


         Tat.Corte = 35;

         Off.SetActive(false);

         Tat.Siguiente();
         Tat.NextTrue = true;



         break;

          // Parks Palm at world y 500, keeping its x, and brings back the player's speaker; steps
          // 17 and 31 repeat this pattern.
          case 12:

         Pasos++;

         Tat.NextTrue = false;

         Tat.Corte = 38;
         Palm.transform.position = new Vector2(Palm.transform.position.x, 500.0f);


         Tat.ConvPlayerObject.SetActive(true);



         Tat.StartCoroutine(Tat.DespliegaF(0,1,0.5f));




         break;

         case 13:


         Tat.NextTrue = false;


         Pasos++;

           Tat.Corte = 40;


          Tat.StartCoroutine(Tat.DespliegaF(0,-1,0));





         break;

         // Like step 10, this hides the speaker and returns through PalmTrue.
         case 14:

          Tat.NextTrue = false;
          print("case14: " + Tat.NumeroTexto );

        Pasos++;
        Tat.Corte = 40;

        Tat.ConvPlayerObject.SetActive(false);

        Invoke("PalmTrue",0.5f);

         break;


         // Plays the first item animation and advances the text.
         case 15:

         print("case15: " + Tat.NumeroTexto );

         Pasos++;

         Tat.Corte = 40;
         
        
         
         TItems.GetComponent<Animator>().SetInteger("An",1);

         Tat.Siguiente();
         Tat.NextTrue = true;

         break;

          // Switches to the second item animation together with the next line.
          case 16:

          print("case16: " + Tat.NumeroTexto );

         Pasos++;

         Tat.Corte = 41;

         

         Tat.Siguiente();

         

         TItems.GetComponent<Animator>().SetInteger("An",2);



         break;


          case 17:

          print("case17: " + Tat.NumeroTexto );

          Pasos++;

          Tat.Corte = 48;


          Tat.NextTrue = false;

         Palm.transform.position = new Vector2(Palm.transform.position.x, 500.0f);


         Tat.ConvPlayerObject.SetActive(true);

         Tat.StartCoroutine(Tat.DespliegaF(0,1,0.5f));


         break;


         case 18:


         print("case18: " + Tat.NumeroTexto );

         Tat.NextTrue = false;

         Pasos++;

         Tat.StartCoroutine(Tat.DespliegaF(0,-1,0));






         break;


         // Increments Pasos and then calls Paso0 itself, so case 20 runs in the same call without
         // waiting for input.
         case 19:

         
         print("case19: " + Tat.NumeroTexto );


         Tat.NextTrue = false;

         Pasos++;
        Tat.ConvPlayerObject.SetActive(false);
         Paso0();


         break;

         // Removes TItems and returns through PalmTrue for the jump tutorial.
         case 20:

         print("case20: " + Tat.NumeroTexto );

         Tat.NextTrue = false;

         Pasos++;

        Invoke("PalmTrue",0.5f);

        
         TItems.SetActive(false);



         break;

         // Shows TJump; the two following steps set its "An" value to 1 and then 2, each with one
         // line of text.
         case 21:



         
        Tat.NextTrue = false;
         Pasos++;

         Tat.Corte = 49;

       
         TJump.SetActive(true);

        print("AnimacionFrame: " + TJump.GetComponent<Animator>().GetInteger("An") + " / case21: " + Tat.NumeroTexto );


         Tat.Siguiente();
         Tat.NextTrue = true;

         break;

         case 22:

         Tat.NextTrue = false;


         Pasos++;

         Tat.Corte = 50;
         
         TJump.GetComponent<Animator>().SetInteger("An",1);


        print("AnimacionFrame: " + TJump.GetComponent<Animator>().GetInteger("An") + " / case21: " + Tat.NumeroTexto );


        Tat.Siguiente();
         Tat.NextTrue = true;




         break;


         case 23:

         Tat.NextTrue = false;


         Pasos++;

       
        
     
          Tat.Corte = 51;

         TJump.GetComponent<Animator>().SetInteger("An",2);

        print("AnimacionFrame: " + TJump.GetComponent<Animator>().GetInteger("An") + " / case21: " + Tat.NumeroTexto );


         Tat.Siguiente();
         Tat.NextTrue = true;




         break;

         // Swaps TJump for TAgarre and shows Off again for the throwing tutorial.
         case 24:

         Tat.NextTrue = false;

          print("case24: " + Tat.NumeroTexto );


         Pasos++;


         Tat.Corte = 52;

        
        TJump.SetActive(false);

        TAgarre.SetActive(true);

        Off.SetActive(true);


        
          Tat.Siguiente();

          Tat.NextTrue = true;





         break;

         // Hides Off and moves Corte to 54 before the TAgarre animation steps.
         case 25:

          Tat.NextTrue = false;


          print("case25: " + Tat.NumeroTexto );


         Pasos++;


         Tat.Corte = 54;


         Off.SetActive(false);

         Tat.Siguiente();


          Tat.NextTrue = true;





         break;

         // Steps 26 to 30 each set TAgarre's "An" value to one more than the step before (1 to 5),
         // while Corte goes from 55 to 59.
         case 26:

         print("case26: " + Tat.NumeroTexto );

         Tat.NextTrue = false;

         Pasos++;



          
         Tat.Corte = 55;

          TAgarre.GetComponent<Animator>().SetInteger("An",1);

         Tat.Siguiente();


         Tat.NextTrue = true;



         break;

         case 27:

         Tat.NextTrue = false;

         print("case27: " + Tat.NumeroTexto );


         Pasos++;


         Tat.Corte = 56;
         TAgarre.GetComponent<Animator>().SetInteger("An",2);

         

       

         Tat.Siguiente();


         Tat.NextTrue = true;






         break;

         case 28:


           Tat.NextTrue = false;
          print("case28: " + Tat.NumeroTexto );

         Pasos++;

          Tat.Corte = 57;

       



        TAgarre.GetComponent<Animator>().SetInteger("An",3);




          Tat.Siguiente();


          Tat.NextTrue = true;








         break;

         case 29:

         Tat.NextTrue = false;


         Pasos++;

         Tat.Corte = 58;

         

         TAgarre.GetComponent<Animator>().SetInteger("An",4);

        
         Tat.Siguiente();


          Tat.NextTrue = true;






         break;

         case 30:

         Tat.NextTrue = false;

         Pasos++;

         Tat.Corte = 59;

        
        TAgarre.GetComponent<Animator>().SetInteger("An",5);

        


          Tat.Siguiente();


          Tat.NextTrue = true;






         break;


         // Ends the tutorial panels with the same Palm-parking pattern as steps 12 and 17.
         case 31:


         
        Tat.NextTrue = false;


         Pasos++;

         Tat.Corte = 65;

         Tat.NextTrue = false;

         Palm.transform.position = new Vector2(Palm.transform.position.x, 500.0f);

         Tat.ConvPlayerObject.SetActive(true);

         Tat.StartCoroutine(Tat.DespliegaF(0,1,0.5f));



         break;

         case 32:

         Tat.NextTrue = false;


         Pasos++;

         Tat.Corte = 66;
         Tat.NextTrue = false;


         Tat.StartCoroutine(Tat.DespliegaF(0,-1,0));

         break;

         case 33:

        
         Tat.NextTrue = false;


         Pasos++;

         Tat.Corte = 67;

         Tat.NextTrue = false;

         Tat.ConvPlayerObject.SetActive(false);


         Tat.StartCoroutine(Tat.DespliegaF(1,1,0));


         break;

         // Last case. Pasos becomes 35, which has no case, so Update waits for the player to pass
         // x 12; the controls return 2 s later through IniciaMataF.
         case 34:





         Tat.NextTrue = false;
         Pasos++;

         Tat.Corte = 68;

         Tat.NextTrue = false;


         Tat.ConvBossObject.SetActive(false);

         Invoke("IniciaMataF",2);










         break;



      }


   }
    // Update is called once per frame
    void Update()
    {
       // The branches are exclusive, and each is tied to one Pasos value; when none matches, the
       // else block runs the zombie and bullet checks. This branch needs OldObject to be non-null,
       // because Unity's == null is also true for destroyed objects.
       if(OldObject != null && OldObject.transform.position.x < 5.2f && Pasos == 3)
       {

         
          EnemyWalk = false;

           
         

          // Snaps the old man to x 5.2, since one frame of movement can carry him past it; for
          // example, a step of 0.1 from 5.25 leaves him at 5.15.
          OldObject.transform.position = new Vector2(5.2f, OldObject.transform.position.y);

          OldScript.Tranquilo = true;

          // Freezes the animation; case 4 sets the speed back to 1.
          OldScript.Anim.speed = 0;

          OldScript.Estados("Normal");

          Tat.ConvBossObject.SetActive(true);

           Tat.StartCoroutine(Tat.DespliegaF(1,-1,0.5f));

          // Moves Pasos from 3 to 4, so this branch runs once and the next Paso0 call runs case 4.
          Pasos++;


       }
       else if(OldObject == null && Pasos == 7)
       {

               // Incrementing Pasos now, before the delayed OldMuerto runs, keeps this branch from
               // firing again on the following frames.
               Pasos++;

               Invoke("OldMuerto",0.5f);

       }
       else if(Player.transform.position.x > 12 && Pasos == 35)
       {


           // Setting Pasos to 36 makes this branch one-shot, and Paso0 has no case for 36.
           Pasos = 36;

           PlayerAway();




       }else{
      
          
             //Sincroniza Bala con Zombi

            if(ZombiClone != null){

              // Fires once, when the zombie's local x passes -3.4; SaleBala blocks any repeat.
              if(ZombiClone.transform.localPosition.x > -3.4f && SaleBala == false)
             {

                

                  SaleBala = true;

                   // PlayOneShot leaves the current clip assignment untouched.
                   MelodiaSource.PlayOneShot(BeepAudio[2], 0.7f);

                  BalaClone.SetActive(true);

                    // Velocity is scaled by the fixed physics step and is not rescaled later:
                    // -2000 * 0.02 = -40 units/s at any frame rate.
                    BalaClone.GetComponent<Rigidbody2D>().velocity = new Vector2(-2000 * Time.fixedDeltaTime,0);
                   





             }


            }else{

                // Reached once the zombie has been spawned, the shot fired and the zombie
                // destroyed; SaleTitulo keeps this stage to a single run.
                if(ZombiClone == null && SaleBala && !SaleTitulo)
                {

                    SaleTitulo = true;

                    MelodiaSource.clip = BeepAudio[3];

                    MelodiaSource.Play();
                     

                    Titulo.SetActive(true);

                    // The play button appears 2 s after the title.
                    Invoke("SaleBotonPlay",2);

                    
                     





                }

            }

             


       }


         // Sits outside the if/else chain, so the bullet is checked every frame after the shot,
         // even on frames when a step branch above ran.
         if(SaleBala){


            // The null check covers a destroyed bullet. Once the bullet passes local x -4 it is
            // stopped and deactivated; SaleBala stays true, so it is never fired again.
            if(BalaClone != null)
            if(BalaClone.transform.localPosition.x < -4)
            {

               BalaClone.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);

                BalaClone.SetActive(false);

             



            }

         }

         
    
    }
}
