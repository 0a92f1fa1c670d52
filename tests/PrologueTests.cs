/*
 * Loads the "Prologo" scene with a sceneLoaded handler that builds the scene's objects in code,
 * then plays the prologue under a chosen culture. The main test walks the player in, checks that
 * the HUD and controls hide and the player stops for the conversation, talks through it with Talk,
 * then checks that the canvases return, Z1 rises, the save holds DelayInicio 5, and the scene
 * moves to "Select". The theory checks the first line's language and that pressing next while a
 * line is typing completes it. Prologue fills the shared fields the tests read.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PrologueTests : GameTest
{
    Stage s;
    GameObject z1, gui, presentation, conversation, intro;
    TextAutoGeneric typer;
    Text[] lines;

    /// <summary>What the "Prologo" scene holds: the stage, Z1 below ground, the presentation, the hidden conversation with its two panels, and Prologo.</summary>
    void Prologue()
    {
        // The player starts at x -6, to the left of where the prologue stops it, near -3.
        s = Stage.Build(-6);
        gui = Make("GUI", 0, 0, typeof(Canvas));
        presentation = Make("Presentacion");
        intro = Make("IntroPrologo");
        z1 = Make("Z1", 0, -8, typeof(Rigidbody2D));
        z1.GetComponent<Rigidbody2D>().gravityScale = 0;
        RemotePlay remote = Make("RemotePlay").AddComponent<RemotePlay>();
        AudioSource music = s.Player.AddComponent<AudioSource>();

        conversation = Inactive("Conversacion");
        GameObject[] panels = Lay.Panels(conversation, out lines);
        typer = Add<TextAutoGeneric>(conversation, ("Conv", lines), ("Desplegable", panels), ("FinConv", 10),
            ("Turno", new[] { 1, 1, 1, 0, 1, 1, 0, 1, 1, 0, 0, 0 }), ("Despliega", new bool[2]),
            ("MelodiaSource", conversation.AddComponent<AudioSource>()), ("TypeAudio", Clip("Tecla")));
        typer.ConversationText = new string[12];
        Add<Dialogos>(conversation, ("Ta", typer), ("PlayerClon", s.Player), ("Rp", remote), ("Controles", s.Controls),
            ("GuiObject", gui), ("Intro", intro));

        // Prologo is built inactive and switched on only after all its fields are set.
        GameObject director = Inactive("Prologo");
        Add<Prologo>(director, ("PlayerClon", s.Player), ("Z1", z1), ("Controles", s.Controls), ("GuiObject", gui),
            ("Presentacion", presentation), ("PScript", s.Script), ("TopeFin", 4f), ("Conversacion", conversation), ("Rp", remote),
            ("MelodiaSource", music), ("BeepAudio", Clip("Beep")), ("ArghAudio", Clip("Argh")), ("GEnd", Clip("Fin", 1.5f)));
        director.SetActive(true);
    }

    void Launch(string culture)
    {
        // The culture is set before the scene loads, so the conversation's lines come in that
        // language.
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        // The handler is added before LoadScene, so Prologue builds the objects once "Prologo" has
        // loaded.
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Prologo") Prologue(); };
        StartScene();
        SceneManager.LoadScene("Prologo");
        Engine.Step();
    }

    /// <summary>Presses "next" whenever the dialogue takes it, until it ends.</summary>
    void Talk()
    {
        // Each round waits 3 frames. The cap of 2000 rounds ends the loop if the conversation
        // never finishes.
        for (int i = 0; i < 2000 && !typer.FinConvBool; i++)
        {
            if (typer.NextTrue) typer.ButtonNext();
            Engine.Step(3);
        }
    }

    [Fact]
    public void ThePrologueStopsThePlayerForTheTalkRaisesZ1AndEndsInSelectWithTheSave()
    {
        Launch("en-US");
        // DelayInicio, set to 5 by Stage.Build, reads 0 once the prologue has begun.
        Assert.Equal(0, s.Main.DelayInicio);
        s.Settle();
        s.Right.UpCondicional();
        Engine.Run(3);
        Assert.False(presentation.activeSelf);
        Assert.False(gui.GetComponent<Canvas>().enabled || s.Controls.GetComponent<Canvas>().enabled);
        float stopped = s.Player.transform.position.x;
        // Walking right from -6, the player is stopped between -3 and -2.5 and stays there through
        // the start of the conversation.
        Assert.InRange(stopped, -3, -2.5f);
        Engine.Run(2.7f);
        Assert.True(conversation.activeSelf);
        Assert.Equal(stopped, s.Player.transform.position.x);

        Talk();
        Assert.Equal(10, typer.NumeroTexto);
        Engine.Step();
        Assert.True(gui.GetComponent<Canvas>().enabled && s.Controls.GetComponent<Canvas>().enabled);
        Assert.False(intro.activeSelf);
        Engine.Run(1.5f);
        // About 1.5 seconds after the talk ends, Z1 has risen from -8 to -5.1.
        Assert.Equal(-5.1f, z1.transform.position.y);

        Engine.Run(1.5f);
        // The "TotalMain" save string holds DelayInicio 5 and LiberaStar false. The scene switches
        // to "Select" only 1.5 seconds later.
        Assert.Contains("\"DelayInicio\":5", PlayerPrefs.GetString("TotalMain"));
        Assert.Contains("\"LiberaStar\":false", PlayerPrefs.GetString("TotalMain"));
        Assert.Equal("Prologo", SceneManager.GetActiveScene().name);
        Engine.Run(1.5f);
        Assert.Equal("Select", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("es-ES", "John, la telemetría me indica que tiene delante un objeto muy valioso")]
    [InlineData("en-GB", "Telemetry tells me you have a very valuable object in front of you")]
    public void TheTalkIsInTheSystemLanguageAndAPressWhileTypingEndsTheLine(string culture, string first)
    {
        Launch(culture);
        s.Settle();
        s.Right.UpCondicional();
        Engine.Run(3.8f);
        Assert.Equal(first, typer.ConversationText[0]);
        // 3.8 seconds in, the second text line is still typing: non-empty but shorter than the
        // full first line.
        Assert.True(lines[1].text.Length > 0 && lines[1].text.Length < first.Length);

        // Pressing next while typing writes out the whole line and advances NumeroTexto to 1.
        typer.ButtonNext();
        Assert.Equal(first, lines[1].text);
        Assert.Equal(1, typer.NumeroTexto);
    }
}
