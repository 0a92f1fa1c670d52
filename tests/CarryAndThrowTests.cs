using UnityEngine;
using Xunit;

public class CarryAndThrowTests : GameTest
{
    Stage s;
    GameObject[] items;

    /// <summary>A stage with the player standing at 0 and a throwable object of that type beside its feet.</summary>
    GameObject Throwable(string tipo, bool tiraItems = true, float x = 0.7f, float height = 0.5f)
    {
        s = Stage.Build();
        items = new[] { s.ItemPrefab("ItemCoin1"), s.ItemPrefab("ItemMun"), s.ItemPrefab("ItemSpeed") };
        GameObject go = Inactive("Resto");
        go.tag = "RestoLaunch";
        go.transform.position = new Vector3(x, -1 + height / 2);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, height);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        var grab = Add<DetectorAgarre>(go, ("TipoBola", tipo), ("TiraItems", tiraItems), ("Fuerza", 5000), ("Toques", 2),
            ("ParticleA", Prefab("ParticulaA", "Untagged")), ("ParticleB", Prefab("ParticulaB", "Untagged")));
        grab.IconosLaunch = items;
        grab.Temx = 1;
        grab.Tem = 0.5f;
        go.SetActive(true);
        return go;
    }

    void PickUp()
    {
        s.Settle();
        s.Down.UpCondicional();
        Engine.Step();
        Stage.Tap(s.Fire);
        s.Down.UpFalse();
    }

    static int Scattered() => System.Array.FindAll(new[] { "ItemCoin1(Clone)", "ItemMun(Clone)", "ItemSpeed(Clone)" }, n => GameObject.Find(n) != null).Length;

    [Fact]
    public void CrouchAndFireHoldsTheObjectAndFireThrowsItToScatterItsItems()
    {
        GameObject ball = Throwable("Bola");
        PickUp();
        Assert.Equal(3, s.Script.Arma);
        Assert.True(ball.GetComponent<BoxCollider2D>().isTrigger && ball.GetComponent<Rigidbody2D>().gravityScale == 0);

        s.Item("ItemEscopeta", 0, 0.5f, myNumber: 2);
        s.Right.UpCondicional();
        Engine.Run(0.5f);
        s.Right.UpFalse();
        Engine.Step();
        Assert.Equal(3, s.Script.Arma);
        Assert.Equal(2, s.Script.ArmaAnterior);
        Assert.Equal(s.Player.transform.position + new Vector3(1, 0.5f), ball.transform.position);

        Stage.Tap(s.Fire);
        Assert.Equal("Bullet", ball.tag);
        Assert.True(ball.GetComponent<Rigidbody2D>().velocity.x > 0);
        s.Arms[3].SendMessage("FireOnTrue");
        Assert.Equal(2, s.Script.Arma);
        Engine.Run(1);

        Assert.True(ball == null);
        Assert.Equal(3, Scattered());
        Assert.NotNull(GameObject.Find("ParticulaA(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ADesObjectStartsToBreakAfterTenSecondsUnlessPickedUp(bool picked)
    {
        GameObject ball = Throwable("BolaDes");
        if (picked) PickUp();
        Engine.Run(10.1f);
        Assert.Equal(!picked, ball.GetComponent<Animator>().GetBool("Desintegra"));
    }

    [Fact]
    public void AThrownBolaWZ1DesTurnsHostileOnLandingAndScattersFourSecondsLater()
    {
        GameObject ball = Throwable("BolaWZ1Des");
        PickUp();
        Stage.Tap(s.Fire);
        Engine.Run(1);
        Assert.Equal("EnemigoBullet", ball.tag);
        Assert.Equal(2, ball.GetComponent<Rigidbody2D>().gravityScale);
        Engine.Run(3.5f);
        Assert.True(ball == null);
        Assert.Equal(3, Scattered());
    }

    [Fact]
    public void OldManBolaPulsesFasterThenBurstsAndLaunchesItsItems()
    {
        GameObject ball = Throwable("OldManBola", x: 5);
        var bola = Add<OldManBola>(ball, ("DetAg", ball.GetComponent<DetectorAgarre>()), ("Explosion", Prefab("Explosion", "Explosion")));
        bola.CuentaAtras = 1;
        Engine.Run(1.55f);
        Assert.True(ball.GetComponent<Animator>().GetBool("Palpita"));
        ball.SendMessage("PalpitaFalse");
        Engine.Run(1.62f);
        Assert.True(ball != null && bola.CuentaAtras == 0.5f);
        Engine.Run(0.1f);
        Assert.True(ball == null);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(3, Scattered());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ABulletLightsTheBarrelsFuseAndASecondBlowsItAtOnceBreakingTheCageAndWindow(int shots)
    {
        GameObject barrel = Throwable("Bidon", x: 6, height: 2);
        GameObject parent = Inactive("BidonParent");
        parent.AddComponent<Animator>();
        parent.SetActive(true);
        GameObject blast = Prefab("ExplosionBidon", "Explosion", typeof(Rigidbody2D), typeof(BoxCollider2D));
        blast.GetComponent<Rigidbody2D>().isKinematic = true;
        blast.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        Add<ExBidon>(blast, ("SizeBc", new[] { 1f, 3, 3 }), ("ParticleMuerte", Prefab("Humo", "Untagged")),
            ("MelodiaSource", s.MainAudio), ("BoomAudio", Clip("Boom")));
        Add<Bidon>(barrel, ("DetAg", barrel.GetComponent<DetectorAgarre>()), ("BExplosion", blast),
            ("Resto", Prefab("RestoBidon", "Untagged")), ("BidonParent", parent));
        GameObject broken = Make("JaulaRota", 7.5f, 0);
        broken.SetActive(false);
        GameObject cage = Make("Jaula", 7.5f, 0, typeof(BoxCollider2D));
        cage.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        cage.GetComponent<BoxCollider2D>().isTrigger = true;
        Add<CrashElement>(cage, ("Tipo", "Jaula"), ("JaulaRota", broken));
        GameObject window = Make("Ventana", 4.5f, 1.2f, typeof(BoxCollider2D), typeof(SpriteRenderer));
        window.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        window.GetComponent<SpriteRenderer>().enabled = false;
        window.AddComponent<VentanaRota>();
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        s.Settle();

        for (int i = 0; i < shots; i++)
        {
            s.Shoot(15);
            if (i == 0) Assert.True(parent.GetComponent<Animator>().GetBool("ToqueB"));
        }
        Assert.Equal(shots == 2, barrel == null);
        Engine.Run(4.5f - 0.3f * shots);
        Assert.True(barrel == null && parent == null);
        Assert.NotNull(GameObject.Find("RestoBidon(Clone)"));

        GameObject boom = GameObject.Find("ExplosionBidon(Clone)");
        boom.SendMessage("Explosion");
        Assert.Equal("Boom", s.MainAudio.lastOneShot.name);
        boom.SendMessage("TriggerOff");
        boom.SendMessage("TriggerOff");
        Engine.Step();
        Assert.True(broken.activeSelf && cage == null);
        Assert.True(window.GetComponent<SpriteRenderer>().enabled);
    }
}
