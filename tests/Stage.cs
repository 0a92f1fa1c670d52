// The objects that a stage scene holds, laid out as the scene file would: Main, the on-screen
// controls, the HUD that PlayerMainScript finds by name, the player with its arms, detectors and
// reload bar, a floor, and the prefabs the player spawns. Later tests add what their stage needs.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Stage
{
    /// <summary>
    /// The layer index is looked up by name. Floor puts every floor on it, and the ground
    /// detector's mask is built from the same name.
    /// </summary>
    public static readonly int GroundLayer = LayerMask.NameToLayer("Plataforma");

    public Main Main;
    public GameObject Player, Controls, GameOver, GameOverButton, Info, StarGui, Pause, Arrow;
    public PlayerMainScript Script;
    public Rigidbody2D Body;
    public Animator Animator;
    public BoxCollider2D Feet;
    public PadRight Right;
    public Pad Left;
    public PadDown Down;
    public ButtonHandler Jump, Fire;
    public Barra Bar;
    /// <summary>
    /// One slot per weapon index, 0 to 4.
    /// </summary>
    public GameObject[] Arms = new GameObject[5];
    public GameObject[] Icons = new GameObject[5];
    public Text Ammo, Clock, Killed, Score, Lives, GameOverText, ButtonText, StageInfo, EnemyInfo;
    public Restart Restart;
    public GameObject BulletPrefab, BangPrefab, DustPrefab, BlastPrefab, ParticlePrefab;
    public AudioSource MainAudio, PlayerAudio;

    /// <summary>Builds the stage with the player's pivot at (x, y), its feet 0.05 above it, by default standing on a floor whose top is at floorTop.</summary>
    public static Stage Build(float x = 0, float? y = null, string floorTag = "Platform", Action<Stage> before = null, float floorTop = -1)
    {
        var s = new Stage();
        // Main is built inactive so MunicionMain is set before it activates. The test then keeps
        // Main.MainObject rather than the added component.
        GameObject main = Inactive("Main");
        s.MainAudio = main.AddComponent<AudioSource>();
        main.AddComponent<Main>().MunicionMain = new int[5];
        main.SetActive(true);
        s.Main = Main.MainObject;
        s.Main.CurrentWorld = 1;
        // DelayInicio 5 is what the prologue test later expects to find in the save.
        s.Main.DelayInicio = 5;
        Make("Main Camera", 0, 0);

        // A floor 1 tall centred at floorTop - 0.5 has its top at floorTop. With the default -1,
        // the top is at -1.
        s.Floor(0, floorTop - 0.5f, 60, floorTag);

        // The UI container and HUD stay inactive until Build ends, after the player has been
        // activated.
        GameObject ui = Inactive("ContenedorUI");
        GameObject hud = Inactive("HUD", ui);
        ui.AddComponent<AudioSource>();
        Set(ui.AddComponent<ActivadorUI>(), "UIObject", hud);
        Set(ui.GetComponent<ActivadorUI>(), "Canciones", new[] { Clip("World1"), Clip("World2") });
        s.Ammo = Text("Ammo", hud);
        s.Clock = Text("TimeN", hud);
        s.Killed = Text("KilledN", hud);
        s.Score = Text("Score", hud);
        s.Lives = Text("VidasN", hud);
        string[] icons = { "Nada", "Pistola", "Escopeta", "Nada", "Metralleta" };
        // Index 3 reuses the index 0 "Nada" object, so Icons[0] and Icons[3] are the same
        // GameObject.
        for (int i = 0; i < 5; i++) s.Icons[i] = i == 3 ? s.Icons[0] : Child(icons[i], hud);
        Child("ReloadBar", hud, typeof(RectTransform));
        Child("SpeedBar", hud, typeof(RectTransform));
        s.StarGui = Child("StarGui", hud, typeof(Animator));
        s.Pause = Child("Pausa", hud);
        Set(s.Pause.AddComponent<Pause>(), "ObjetoPausa", s.Pause);
        s.Arrow = Child("ExitArrowCont", hud);
        s.Info = Child("Info", hud);
        s.StageInfo = Text("StageInfo", s.Info);
        s.EnemyInfo = Text("EnemyInfo", s.Info);
        Add<InfoScript>(s.Info, ("StageInfo", s.StageInfo), ("EnemyInfo", s.EnemyInfo), ("MusicOn", true));
        s.GameOver = Child("GameOverC", hud);
        s.GameOverText = Text("GameOverText", s.GameOver);
        s.GameOverButton = Child("GameOverButton", s.GameOver);
        s.ButtonText = Text("ButtonText", s.GameOverButton);
        s.Restart = Add<Restart>(s.GameOverButton, ("StageNumber", 1), ("WorldNumber", 1), ("Mapas", new[] { "Mapa1" }));
        GameObject bar = Child("BarraRecarga", hud, typeof(Animator));
        s.Bar = bar.AddComponent<Barra>();

        s.Controls = Child("Controles", hud, typeof(Canvas));
        s.Right = Child("RightButton", s.Controls, typeof(CanvasRenderer)).AddComponent<PadRight>();
        s.Left = Child("LeftButton", s.Controls, typeof(CanvasRenderer)).AddComponent<Pad>();
        s.Down = Child("DownButton", s.Controls, typeof(CanvasRenderer)).AddComponent<PadDown>();
        // Each pad holds references to the others: Right and Left point to each other and to Down,
        // and Down points to Left and Right. The rule tests rely on these links when one pad
        // follows another.
        s.Right.Can = s.Left.Can = s.Down.Can = true;
        Set(s.Right, "PadS", s.Left); Set(s.Right, "PadDownS", s.Down);
        Set(s.Left, "PadS", s.Right); Set(s.Left, "PadDownS", s.Down);
        Set(s.Down, "PadS", s.Left); Set(s.Down, "PadRightS", s.Right);
        s.Jump = Child("JumpButton", s.Controls).AddComponent<ButtonHandler>();
        s.Jump.Name = "Jump";
        s.Fire = Child("Fire", s.Controls).AddComponent<ButtonHandler>();
        s.Fire.Name = "Fire1";

        // Bullets fly without gravity, have a 0.2 square collider and deal damage 1.
        s.BulletPrefab = Prefab("Bala", "Bullet", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Proyectil), typeof(DanoScript));
        s.BulletPrefab.GetComponent<Rigidbody2D>().gravityScale = 0;
        s.BulletPrefab.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        s.BulletPrefab.GetComponent<DanoScript>().Damage = 1;
        s.BangPrefab = Prefab("Bang", "Untagged", typeof(Bang));
        s.DustPrefab = Prefab("Polvo", "Untagged");
        s.BlastPrefab = Prefab("ExplosionEscopeta", "Untagged", typeof(Animator), typeof(ExplosionEscopeta));
        s.ParticlePrefab = Prefab("Particula", "Untagged");

        s.Player = Inactive("Player");
        s.Player.tag = "Player";
        // The pivot defaults to 0.05 below the floor top. The trigger box, 2 tall with offset
        // 1.05, then spans pivot + 0.05 to pivot + 2.05, so its bottom sits on the floor: -1 to 1
        // for a pivot of -1.05.
        s.Player.transform.position = new Vector3(x, y ?? floorTop - 0.05f);
        s.Body = s.Player.AddComponent<Rigidbody2D>();
        s.Player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        s.Player.GetComponent<BoxCollider2D>().offset = new Vector2(0, 1.05f);
        s.Player.GetComponent<BoxCollider2D>().isTrigger = true;
        s.Animator = s.Player.AddComponent<Animator>();
        s.Player.AddComponent<SpriteRenderer>();
        s.PlayerAudio = s.Player.AddComponent<AudioSource>();
        GameObject feet = Child("DetectorPlayer", s.Player);
        // At local 0.55 and 1 tall, the feet box spans pivot + 0.05 to pivot + 1.05, so its bottom
        // also meets the floor top.
        feet.transform.localPosition = new Vector3(0, 0.55f);
        s.Feet = feet.AddComponent<BoxCollider2D>();
        s.Feet.size = new Vector2(0.8f, 1);
        GameObject ground = Child("DetectorGround", s.Player);
        // The ground detector sits 0.05 above the pivot, on the floor top, and looks only at the
        // "Plataforma" layer.
        ground.transform.localPosition = new Vector3(0, 0.05f);
        s.Script = s.Player.AddComponent<PlayerMainScript>();
        Set(ground.AddComponent<DetectorPlayerGround>(), "PScript", s.Script);
        Set(ground.GetComponent<DetectorPlayerGround>(), "LayerGround", (LayerMask)LayerMask.GetMask("Plataforma"));
        // Arm 0 has no weapon script, and only arm 0 starts active. Arms 1 and 2 use Pistola, 3
        // uses OneShot and 4 uses Metralleta, each linked back to the player script.
        Type[] armTypes = { null, typeof(Pistola), typeof(Pistola), typeof(OneShot), typeof(Metralleta) };
        for (int i = 0; i < 5; i++)
        {
            s.Arms[i] = Child("Brazo" + i, s.Player, typeof(SpriteRenderer), typeof(Animator));
            if (armTypes[i] != null) Set(s.Arms[i].AddComponent(armTypes[i]), "PScript", s.Script);
            s.Arms[i].SetActive(i == 0);
        }
        Set(s.Bar, "PScript", s.Script);

        Set(s.Script, "BarraClon", s.Bar);
        Set(s.Script, "ArrayIconsAmmo", new GameObject[5]);
        s.Script.ArmasArray = s.Arms;
        Set(s.Script, "BrazosArmas", s.Arms);
        s.Script.AlturaBrazo = new float[5];
        // Unarmed index 0 carries the arm at height 0, and every weapon at 1.3.
        Set(s.Script, "AlturaArma", new[] { 0, 1.3f, 1.3f, 1.3f, 1.3f });
        Set(s.Script, "ArrayWidhtBarra", new[] { 10f, 20, 30, 40, 50, 60, 70, 80 });
        // Indices 0 and 3 have no bullet prefab. Indices 1, 2 and 4 share the one bullet.
        Set(s.Script, "BalaPrefab", new[] { null, s.BulletPrefab, s.BulletPrefab, null, s.BulletPrefab });
        Set(s.Script, "Bang", s.BangPrefab);
        Set(s.Script, "Polvo", s.DustPrefab);
        Set(s.Script, "ExplosionEsc", s.BlastPrefab);
        Set(s.Script, "TakeGun", Prefab("TakeGun", "Untagged"));
        Set(s.Script, "DetectorPlayer", feet);
        Set(s.Script, "JumpForce", 500f);
        Set(s.Script, "Tiempo", 120);
        Set(s.Script, "MelodiaSource", s.PlayerAudio);
        Set(s.Script, "MelodiaSource2", s.PlayerAudio);
        Set(s.Script, "ShotAudio", new[] { Clip("Shot0"), Clip("Shot1"), Clip("Shot2"), Clip("Shot3"), Clip("Shot4") });
        Set(s.Script, "JumpSound", new[] { Clip("Jump"), Clip("Drop") });
        Set(s.Script, "BeepTime", Clip("Beep"));
        s.Script.ItemsCont = new bool[6];
        s.Script.Municion = new int[5];
        GameObject[] rests = new GameObject[6];
        for (int i = 0; i < 6; i++) rests[i] = Prefab("Resto" + i, "Untagged");
        Set(s.Script, "ItemsResto", rests);

        // before runs while the player and UI are still inactive, so changes such as ObjetivoStage
        // are in place when they activate.
        before?.Invoke(s);
        s.Player.SetActive(true);
        ui.SetActive(true);
        return s;
    }

    /// <summary>A static platform with its top at y + 0.5; a one-way one carries a PlatformEffector2D, as a stage's platforms do.</summary>
    public GameObject Floor(float x, float y, float width, string tag = "Platform", bool oneWay = false)
    {
        GameObject floor = Inactive("Suelo");
        floor.tag = tag;
        floor.layer = GroundLayer;
        floor.transform.position = new Vector3(x, y);
        floor.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        if (oneWay) floor.AddComponent<PlatformEffector2D>();
        floor.SetActive(true);
        return floor;
    }

    /// <summary>An item of the given NameObject at (x, y), as a stage places it.</summary>
    public Item Item(string nameObject, float x, float y, int myNumber = 0, params (string, object)[] fields) =>
        MakeItem(false, nameObject, x, y, myNumber, fields);

    /// <summary>An item prefab, as scattered items and remains are.</summary>
    public GameObject ItemPrefab(string nameObject) => MakeItem(true, nameObject, 0, 0, 0, new (string, object)[0]).gameObject;

    Item MakeItem(bool prefab, string nameObject, float x, float y, int myNumber, (string, object)[] fields)
    {
        // A prefab is made through Prefab and never activated here. A placed item is built
        // inactive and activated only after its fields are set.
        GameObject go = prefab ? Prefab(nameObject, "Item") : Inactive(nameObject);
        go.tag = "Item";
        go.transform.position = new Vector3(x, y);
        // The item is kinematic, so physics does not move it.
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        var item = go.AddComponent<Item>();
        Set(item, "NameObject", nameObject);
        Set(item, "MyNumber", myNumber);
        Set(item, "Particula", ParticlePrefab);
        Set(item, "SquishAudio", Clip("Squish"));
        Set(item, "CrashAudio", Clip("Crash"));
        Set(item, "VelX", new[] { 0, 0, 0 });
        Set(item, "VelY", new[] { 0 });
        // Extra fields are applied last, so they override the defaults set above.
        foreach (var (field, value) in fields) Set(item, field, value);
        if (!prefab) go.SetActive(true);
        return item;
    }

    /// <summary>Lands the player, as the stage's first frames do, and sends the landing animation's end.</summary>
    public void Settle()
    {
        // Thirty frames let the player fall onto the floor. "Neutro" is then sent as the landing
        // animation's end would send it, and one more frame lets the state change take effect.
        Engine.Step(30);
        Player.SendMessage("EstadosPlayer", "Neutro");
        Engine.Step();
    }

    /// <summary>Presses and releases an on-screen button over the given frames.</summary>
    public static void Tap(ButtonHandler button, int frames = 1)
    {
        // Pressed, held for the given frames, then released, with one more frame so the release is
        // seen before the caller continues.
        button.SetDownState();
        Engine.Step(frames);
        button.SetUpState();
        Engine.Step();
    }

    /// <summary>A shot: a tap of the fire button, a few frames for the bullet, then the arm's end-of-shot event and the reload bar's, as the animator sends them.</summary>
    public void Shoot(int frames = 3)
    {
        Tap(Fire);
        Engine.Step(frames);
        // The end-of-shot events go to the arm of the current weapon and to the reload bar, as
        // their animations would send them. Tests that call Shoot several times in a row rely on
        // both.
        Arms[Script.Arma].SendMessage("DisparaFalse");
        Bar.SendMessage("EnableShot");
    }

    static Text Text(string name, GameObject parent) => Child(name, parent).AddComponent<Text>();
}
