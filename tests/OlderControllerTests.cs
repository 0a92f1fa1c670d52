using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class OlderControllerTests : GameTest
{
    GameObject player, detector, gameOverSign, infinite, bulletPrefab;
    PlayerWalking walking;
    ButtonHandler jump, fire;
    Text ammo;

    /// <summary>The older stage: the player with its Detector on a floor, the controls and the HUD.</summary>
    void Build(string floorTag = "Platform")
    {
        GameObject floor = Make("Suelo", 0, -1.5f, typeof(BoxCollider2D));
        floor.tag = floorTag;
        floor.GetComponent<BoxCollider2D>().size = new Vector2(60, 0.5f);
        Make("Suelo", 0, -6, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(60, 1);
        GameObject controls = Make("Controles", 0, 0, typeof(Canvas));
        jump = Add<ButtonHandler>(Child("JumpButton", controls), ("Name", "Jump"));
        fire = Add<ButtonHandler>(Child("Fire", controls), ("Name", "Fire1"));
        ammo = Child("Ammo", controls).AddComponent<Text>();
        infinite = Child("Infinite", controls);
        gameOverSign = Child("GameOver", controls);
        gameOverSign.SetActive(false);
        Barra bar = Child("Barra", controls, typeof(Animator)).AddComponent<Barra>();
        bulletPrefab = Prefab("Bala", "Bullet", typeof(DanoScript));

        player = Inactive("Player");
        player.transform.position = new Vector3(0, -0.25f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var box = player.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 1.5f);
        box.isTrigger = true;
        detector = Child("Detector", player);
        detector.transform.localPosition = new Vector3(0, -0.5f);
        detector.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.5f);
        GameObject[] arms = { Child("Brazo0", player), Child("Brazo1", player) };
        GameObject[] icons = { Child("Icono0", controls), Child("Icono1", controls) };
        var detectorScript = detector.AddComponent<Detector>();
        walking = Add<PlayerWalking>(player, ("DetectorScript", detectorScript), ("SpeedInicial", 200f), ("JumpFix", 400f), ("VerticalAccelerationFix", 5f),
            ("Gravity", 1f), ("AlturaArma", 1f), ("JumpScript", jump), ("FireScript", fire), ("Detector", detector),
            ("BalaPrefab", bulletPrefab), ("Bang", Prefab("Bang", "Untagged")), ("BarraClon", bar), ("ArrayIconsAmmo", icons),
            ("ArmasArray", arms), ("AmmoText", ammo), ("Infinite", infinite), ("GameOverCartel", gameOverSign),
            ("MelodiaSource", player.AddComponent<AudioSource>()), ("ShotAudio", new[] { Clip("a"), Clip("b"), Clip("c"), Clip("d") }));
        Set(detectorScript, "PScript", walking);
        player.SetActive(true);
        Engine.Step(10);
        player.SendMessage("AterrizaFalse");
    }

    [Fact]
    public void AxisMovesAndTurnsJumpLandsFireSpendsAndAnEnemyKills()
    {
        Build();
        Assert.True(walking.isGrounded);
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Engine.Step(10);
        Assert.True(player.transform.position.x > 0.7f);
        CrossPlatformInputManager.SetAxis("Horizontal", -1);
        Engine.Step(2);
        Assert.True(walking.Gira && walking.TrayectoriaBala == -25 && player.transform.localScale.x < 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);

        CrossPlatformInputManager.SetAxis("Vertical", -1);
        Engine.Step(3);
        Assert.Equal(0.77f, walking.AlturaArma, 3);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        Engine.Step();
        Assert.Equal(1, walking.AlturaArma, 3);

        float floor = player.transform.position.y;
        Stage.Tap(jump);
        Engine.Step(5);
        Assert.True(player.transform.position.y > floor + 0.5f && !walking.isGrounded && walking.Gravity > 1);
        Engine.Step(100);
        Assert.True(walking.isGrounded);
        Assert.Equal(1, walking.Gravity);
        Assert.Equal(floor, player.transform.position.y, 2);

        player.SendMessage("DisparoOn");
        Stage.Tap(fire);
        Assert.Equal(-1, walking.Municion);
        Assert.Equal(player.transform.position.y + 1, GameObject.Find("Bala(Clone)").transform.position.y, 3);
        Assert.NotNull(GameObject.Find("Bang(Clone)"));
        player.SendMessage("InvokeShotOn");
        Assert.Equal(1, walking.Arma);
        Assert.Equal(100000000, walking.Municion);
        Assert.True(infinite.activeSelf);

        GameObject enemy = Make("Zombi", player.transform.position.x + 0.5f, floor, typeof(BoxCollider2D));
        enemy.tag = "Enemigo";
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step();
        Assert.True(gameOverSign.activeSelf);
        Assert.False(GameObject.Find("Controles").GetComponent<Canvas>().enabled);
    }

    [Theory]
    [InlineData("Platform", false)]
    [InlineData("PlatformDown", true)]
    public void CrouchAndJumpDropsThroughOnlyAPlatformDown(string tag, bool drops)
    {
        Build(tag);
        float floor = player.transform.position.y;
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        Engine.Step();
        Stage.Tap(jump);
        Assert.Equal(drops, !detector.activeSelf);
        Engine.Step(100);
        Assert.Equal(drops, player.transform.position.y < floor - 3);
    }
}
