using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DeathAndRestartTests : GameTest
{
    static GameObject Enemy(float x, float y)
    {
        GameObject enemy = Inactive("Zombi");
        enemy.tag = "Enemigo";
        enemy.transform.position = new Vector3(x, y);
        enemy.AddComponent<BoxCollider2D>().isTrigger = true;
        enemy.SetActive(true);
        return enemy;
    }

    [Fact]
    public void EnemyKillsRespawnsBlinkingThenTheLastLifeEndsInGameOverAndRestartGoesToTheMenu()
    {
        Stage s = Stage.Build(3);
        s.Settle();
        s.Item("ItemRecarga", 3, 0.5f);
        s.Item("ItemPistola", 3, 0.5f, myNumber: 1);
        s.Script.SumaMuerte();
        Engine.Step();
        GameObject enemy = Enemy(3, 0);
        Engine.Step();

        Assert.True(s.Animator.GetBool("Muere") && !s.Body.simulated);
        Assert.NotNull(GameObject.Find("Resto3(Clone)"));
        enemy.transform.position = new Vector3(20, 0);
        s.Right.UpCondicional();
        Engine.Step(10);
        s.Right.UpFalse();
        Stage.Tap(s.Fire);
        Assert.Null(GameObject.Find("Bala(Clone)"));
        s.Player.SendMessage("EvaluateGameOver");
        Assert.Equal(3, s.Player.transform.position.x, 3);
        Assert.Equal("x2", s.Lives.text);
        Assert.False(s.Script.isTouchable);
        Engine.Run(4.1f);
        Assert.True(s.Script.isTouchable && s.Player.GetComponent<Renderer>().enabled);

        enemy.transform.position = new Vector3(3, 0);
        for (int i = 0; i < 3; i++)
        {
            Engine.Run(4.1f);
            s.Player.SendMessage("EvaluateGameOver");
        }

        Assert.Equal("x0", s.Lives.text);
        Assert.True(s.GameOver.activeSelf);
        Assert.Equal("Game Over", s.GameOverText.text);
        Assert.Equal("Back", s.ButtonText.text);
        Assert.Equal(1, s.Main.KillTotal);
        Assert.Equal(1, PlayerPrefs.GetInt("MuertesTotal"));
        s.Restart.RestartF();
        Engine.Step();
        Assert.Equal("Principal", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TimeOverRestartsTheStageThroughTheRestartScene()
    {
        int stageLoads = 0;
        Stage s = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Stage1") { stageLoads++; s = Stage.Build(before: st => Set(st.Script, "Tiempo", 2)); }
            if (scene.name == "Restart") Make("Restart", 0, 0, typeof(RestartScene));
        };
        SceneManager.LoadScene("Stage1");
        Engine.Step();
        s.Settle();
        s.Script.SumaMuerte();
        Engine.Run(2);
        Assert.True(s.Animator.GetBool("Muere"));

        s.Player.SendMessage("EvaluateGameOver");
        Assert.Equal("Time Over", s.GameOverText.text);
        Assert.Equal("Restart", s.ButtonText.text);
        Assert.Equal("x2", s.Lives.text);
        s.Restart.RestartF();
        Engine.Step(3);

        Assert.Equal(2, stageLoads);
        Assert.Equal("Stage1", SceneManager.GetActiveScene().name);
        Assert.Equal(2, s.Script.Vidas);
        Assert.Equal(1, s.Script.Muertes);
    }

    [Fact]
    public void RestartWhileAliveGoesToTheWorldMap()
    {
        Stage s = Stage.Build();
        s.Settle();
        s.Restart.RestartF();
        Engine.Step();
        Assert.Equal("Mapa1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ClockTurnsRedWithABeepAt59()
    {
        Stage s = Stage.Build(before: st => Set(st.Script, "Tiempo", 61));
        Engine.Run(1.9f);
        Assert.Equal("60", s.Clock.text);
        Assert.NotEqual(new Color(1, 0, 0), s.Clock.color);
        Engine.Run(0.2f);
        Assert.Equal("59", s.Clock.text);
        Assert.Equal(new Color(1, 0, 0), s.Clock.color);
        Assert.Equal("Beep", s.PlayerAudio.lastOneShot.name);
    }
}
