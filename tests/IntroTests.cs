using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
    Stage s;
    RemoteIntro director;
    TextAutoTyping typer;
    OldMan oldMan;
    GameObject textPres, conversation, palm, tItems, tJump, tAgarre, wall, title, play;

    /// <summary>What the "Intro" scene holds: the stage with the player at the left, the old man, the zombie's lower floor, the tutorial signs, the hidden conversation, and RemoteIntro.</summary>
    void Intro()
    {
        s = Stage.Build(-11.5f, floorTop: -1.5f, before: st => Set(st.Script, "Tiempo", 999));
        s.Floor(-12, -5.34f, 20);
        GameObject[] items = { s.ItemPrefab("ItemCoin1"), s.ItemPrefab("ItemMun"), s.ItemPrefab("ItemSpeed") };
        oldMan = OtherEnemyTests.OldMan(s, 8, items);
        Set(oldMan, "Gira", true);
        oldMan.Tranquilo = true;
        GameObject ball = OtherEnemyTests.Ball("BolaOldMan");
        Set(ball.AddComponent<OldManBola>(), "DetAg", ball.GetComponent<DetectorAgarre>());
        Set(ball.GetComponent<OldManBola>(), "Explosion", Prefab("Explosion", "Explosion"));
        ball.GetComponent<DetectorAgarre>().IconosLaunch = new GameObject[3];
        Set(oldMan, "Bola", ball);
        GameObject take = s.ItemPrefab("ItemPistola");
        Set(take.GetComponent<Item>(), "MyNumber", 1);
        take.AddComponent<ItemPistola>();
        EnemyMainDef zombie = Zombies.Zombie(s, items, 0, -4.84f, -300, prefab: true);
        GameObject bullet = Make("BalaIntro", -2, -3.6f, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(DanoScript));
        bullet.tag = "Bullet";
        bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
        bullet.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        bullet.GetComponent<DanoScript>().Damage = 1;
        bullet.SetActive(false);
        GameObject Hidden(string name, params System.Type[] types) { GameObject go = Make(name, 0, 0, types); go.SetActive(false); return go; }
        textPres = Make("TextoPres");
        palm = Hidden("Palm");
        tItems = Hidden("TItems", typeof(Animator));
        tJump = Hidden("TJump", typeof(Animator));
        tAgarre = Hidden("TAgarre", typeof(Animator));
        title = Hidden("Titulo");
        play = Hidden("BotonPlay");
        wall = Make("MuroSalida", 15, 0, typeof(BoxCollider2D));
        GameObject gui = Make("GUI", 0, 0, typeof(Canvas));

        conversation = Inactive("Conversation");
        GameObject[] panels = Lay.Panels(conversation, out Text[] lines);
        typer = Add<TextAutoTyping>(conversation, ("Conv", lines), ("Desplegable", panels), ("GuiObject", gui), ("Controles", s.Controls),
            ("Turno", new int[70]), ("Despliega", new bool[2]), ("MelodiaSource", conversation.AddComponent<AudioSource>()), ("TypeAudio", Clip("Tecla")));
        typer.ConvPlayerObject = Child("CaraPlayer", conversation);
        typer.ConvBossObject = Child("CaraBoss", conversation);

        GameObject go = Inactive("RemoteIntro");
        director = Add<RemoteIntro>(go, ("Rp", Make("RemotePlay").AddComponent<RemotePlay>()), ("Player", s.Player), ("Take", take),
            ("TakeFalse", Make("TakeFalse")), ("OldScript", oldMan), ("OldObject", oldMan.gameObject), ("Palm", palm), ("Off", Make("Off")),
            ("TJump", tJump), ("TAgarre", tAgarre), ("TItems", tItems), ("TextoPres", textPres), ("Conversation", conversation),
            ("Control", s.Controls), ("GuiObject", gui), ("ZombiFirst", zombie.gameObject), ("BalaClone", bullet), ("Titulo", title),
            ("BotonPlay", play), ("Muro", wall), ("Tat", typer), ("MelodiaSource", go.AddComponent<AudioSource>()),
            ("BeepAudio", new[] { Clip("Camina"), Clip("Beep"), Clip("Disparo"), Clip("Titulo") }));
        Set(typer, "Ri", director);
        go.SetActive(true);
    }

    [Fact]
    public void TheIntroRunsFromItsStartToPlayGameAndThePrologue()
    {
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Intro") Intro(); };
        Launch();
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Engine.Run(1.1f);
        Assert.True(textPres.activeSelf);
        Engine.Run(2.1f);
        Assert.True(s.Body.velocity.x > 0);
        Engine.Run(2);
        Assert.Equal(0, s.Body.velocity.x);
        Engine.Run(3.7f);
        Assert.False(conversation.activeSelf);
        Engine.Run(0.2f);
        Assert.True(conversation.activeSelf);

        float stopX = float.NaN;
        bool signs = false;
        int corte = -1, pasosAtCorte = -1;
        for (int i = 0; i < 20000 && director.Pasos < 36; i++)
        {
            if (director.Pasos == 4 && float.IsNaN(stopX)) stopX = oldMan.transform.position.x;
            signs |= tItems.GetComponent<Animator>().GetInteger("An") == 2 && tJump.activeSelf;
            if (typer.NextTrue && typer.NumeroTexto == typer.Corte && corte < 0) { corte = typer.Corte; pasosAtCorte = director.Pasos; }
            if (typer.NextTrue) typer.ButtonNext();
            if (s.Animator.GetBool("Aterriza")) s.Player.SendMessage("EstadosPlayer", "Neutro");
            if (director.Pasos == 7 && oldMan != null)
            {
                if (oldMan.Anim.GetBool("Muerte")) oldMan.SendMessage("Estados", "Cadaver");
                else s.Shoot();
            }
            if (director.Pasos == 35 && s.Controls.GetComponent<Canvas>().enabled) s.Right.UpCondicional();
            Engine.Step(3);
            Assert.True(s.Script.isAlive && s.Script.isTouchable, "player died at step " + director.Pasos);
        }

        Assert.Equal(5.2f, stopX);
        Assert.True(signs);
        Assert.True(corte == 1 && pasosAtCorte == 0);
        Assert.Equal(36, director.Pasos);
        Assert.Equal(1, s.Script.Arma);
        Assert.Equal(10000000, GameObject.Find("BolaOldMan(Clone)").GetComponent<OldManBola>().CuentaAtras);
        Assert.False(wall.activeSelf);
        EnemyMainDef zombie = null;
        for (int i = 0; i < 1000 && (zombie == null || zombie.Estado != "Muriendo"); i++)
        {
            zombie = GameObject.Find("Zombi(Clone)")?.GetComponent<EnemyMainDef>();
            Engine.Step();
        }
        Assert.Equal("Muriendo", zombie.Estado);
        zombie.SendMessage("Estados", "Cadaver");
        Engine.Run(0.1f);
        Assert.True(title.activeSelf);
        Engine.Run(2);
        Assert.True(play.activeSelf);

        director.PlayGame();
        Engine.Step();
        Assert.Equal("Prologo", SceneManager.GetActiveScene().name);
        Assert.Contains("\"IntroOK\":true", PlayerPrefs.GetString("TotalMain"));
        Assert.Contains("\"ArmaActual\":1", PlayerPrefs.GetString("TotalMain"));
    }
}
