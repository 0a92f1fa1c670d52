/*
 * Builds a stage, steps the engine frame by frame, and then checks UI texts, audio, time scale and
 * saved prefs across three flows: a stage's start and clear, a pause and resume, and quitting from
 * pause to the menu. The first test wires a DetectorStageClear goal. It checks the info panel's
 * opening texts, then walks the player into the goal and checks the clear screen. The pause theory
 * pauses by Escape or by either application message, then resumes. The last test hooks sceneLoaded
 * so that "Principal" gets a Seleccion menu before the quit loads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageClearAndPauseTests : GameTest
{
    [Fact]
    public void InfoPanelStartsTheStageAndTheGoalClearsIt()
    {
        // ObjetivoStage goes in through the before hook, and the info panel shows that value as
        // "Enemies: 7".
        Stage s = Stage.Build(before: st => st.Script.ObjetivoStage = 7);
        // The goal stays inactive until its collider size and DetectorStageClear fields are set,
        // and is switched on only after that.
        GameObject goal = Inactive("Meta");
        goal.transform.position = new Vector3(3, 0);
        goal.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        Add<DetectorStageClear>(goal, ("MelodiaSource", s.MainAudio), ("ShotAudio", Clip("Clear")));
        goal.SetActive(true);
        Engine.Step();
        Assert.Equal("Stage 1-1", s.StageInfo.text);
        Assert.Equal("Enemies: 7", s.EnemyInfo.text);
        AudioSource music = GameObject.Find("ContenedorUI").GetComponent<AudioSource>();

        s.Settle();
        // Five seconds after settling, the info panel is hidden and the "World1" music is playing.
        Engine.Run(5);
        Assert.False(s.Info.activeSelf);
        Assert.True(music.isPlaying && music.clip.name == "World1");

        // A shotgun pickup, one kill and a preset total of 10 set up the numbers that the clear
        // screen reports; holding right walks the player to the goal at x 3.
        s.Item("ItemEscopeta", 0, 0.5f, myNumber: 2);
        s.Script.SumaMuerte();
        s.Main.KillTotal = 10;
        s.Right.UpCondicional();
        Engine.Step(40);

        Assert.Equal("Clear", s.MainAudio.lastOneShot.name);
        Assert.False(s.Controls.GetComponent<Canvas>().enabled || music.isPlaying);
        Assert.True(s.Main.LiberaStage);
        Assert.Equal(2, s.Main.ArmaActual);
        Assert.Equal(5, s.Main.MunicionMain[2]);
        Assert.Equal(3, s.Main.VidasMain);
        Assert.Equal(1, s.Main.KillParcial);
        // The saved total of 11 is the preset KillTotal of 10 plus the single SumaMuerte kill,
        // which is also the KillParcial of 1.
        Assert.Equal(11, PlayerPrefs.GetInt("MuertesTotal"));
        Assert.Equal("Killed: 1", s.StageInfo.text);
        Assert.Equal("Total Killed: 11", s.EnemyInfo.text);
        Assert.Equal("Stage Clear", s.GameOverText.text);
        Assert.Equal("Done", s.ButtonText.text);
    }

    [Theory]
    [InlineData("Escape")]
    [InlineData("OnApplicationPause")]
    [InlineData("OnApplicationFocus")]
    public void EscapeOrFocusPausesAndResumeGoesOn(string cause)
    {
        Stage s = Stage.Build();
        // With the camera at (4, 1), the pause panel is expected at (4, 3): the camera's x, with y
        // two units higher.
        GameObject.Find("Main Camera").transform.position = new Vector3(4, 1, -10);
        s.Settle();
        if (cause == "Escape") Input.PressKey(KeyCode.Escape);
        else s.Player.SendMessage(cause, true);
        Engine.Step();

        Assert.Equal(0, Time.timeScale);
        Assert.True(s.Pause.activeSelf && AudioListener.pause);
        Assert.Equal(new Vector3(4, 3), s.Pause.transform.position);
        Assert.False(s.Controls.GetComponent<Canvas>().enabled);
        // Time.timeScale is 0, so holding right for ten steps must leave the player's x unchanged.
        float x = s.Player.transform.position.x;
        s.Right.UpCondicional();
        Engine.Step(10);
        Assert.Equal(x, s.Player.transform.position.x);

        // After resuming, the same held right moves the player, and music, listener and controls
        // come back.
        s.Pause.GetComponent<Pause>().ReanudaJuego();
        Engine.Step(10);
        Assert.Equal(1, Time.timeScale);
        Assert.False(s.Pause.activeSelf || AudioListener.pause);
        Assert.True(s.Controls.GetComponent<Canvas>().enabled);
        Assert.True(GameObject.Find("ContenedorUI").GetComponent<AudioSource>().isPlaying);
        Assert.True(s.Player.transform.position.x > x);
    }

    [Fact]
    public void QuittingFromPauseResetsSavesAndTheMenuRuns()
    {
        // The handler is added before the stage is built, so it is in place when the quit loads
        // "Principal".
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Principal") return;
            GameObject menu = Inactive("Seleccion");
            Add<Seleccion>(menu, ("Loading", Make("Loading")), ("MelodiaSource", menu.AddComponent<AudioSource>()),
                ("RockAudio", new[] { Clip("Rock"), Clip("Confirm", 0.5f) }));
            menu.SetActive(true);
        };
        Stage s = Stage.Build();
        s.Settle();
        // Non-zero values are planted so the quit's reset shows up, both in the saved JSON and in
        // the array cell.
        s.Main.TotalScore = 30;
        s.Main.StagesControlTachado[1, 1] = 1;
        Input.PressKey(KeyCode.Escape);
        Engine.Step();

        s.Pause.GetComponent<Pause>().SalePartida();
        Engine.Step();
        Assert.Equal("Principal", SceneManager.GetActiveScene().name);
        Assert.Contains("\"TotalScore\":0", PlayerPrefs.GetString("TotalMain"));
        Assert.Equal(0, s.Main.StagesControlTachado[1, 1]);

        // GoTo must finish loading "Mapa1" within one second of run time.
        GameObject.Find("Seleccion").GetComponent<Seleccion>().GoTo("Mapa1");
        Engine.Run(1);
        Assert.Equal("Mapa1", SceneManager.GetActiveScene().name);
    }
}
