// The older stage that PlayerWalking plays on: the player with its Detector on a floor, a floor
// below it, the controls and the HUD. The older enemies find this Player.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class OldStage
{
    public GameObject Player, Feet, GameOverSign, Infinite, BulletPrefab;
    public PlayerWalking Walking;
    public ButtonHandler Jump, Fire;
    public Text Ammo;

    /// <summary>
    /// Returns a fully wired stage. floorTag goes only on the upper floor, so a test can try a tag
    /// such as "PlatformDown" while the lower floor keeps its default tag.
    /// </summary>
    public static OldStage Build(string floorTag = "Platform")
    {
        var o = new OldStage();
        o.Lay(floorTag);
        return o;
    }

    void Lay(string floorTag)
    {
        StartScene();
        // The upper floor is 60 wide and 0.5 tall at y -1.5, so its top is at -1.25, the height
        // the enemy tests stand their bodies on.
        GameObject floor = Make("Suelo", 0, -1.5f, typeof(BoxCollider2D));
        floor.tag = floorTag;
        floor.GetComponent<BoxCollider2D>().size = new Vector2(60, 0.5f);
        // The lower floor at y -6 catches a player that has dropped through the upper one.
        Make("Suelo", 0, -6, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(60, 1);
        GameObject controls = Make("Controles", 0, 0, typeof(Canvas));
        Jump = Add<ButtonHandler>(Child("JumpButton", controls), ("Name", "Jump"));
        Fire = Add<ButtonHandler>(Child("Fire", controls), ("Name", "Fire1"));
        Ammo = Child("Ammo", controls).AddComponent<Text>();
        Infinite = Child("Infinite", controls);
        GameOverSign = Child("GameOver", controls);
        GameOverSign.SetActive(false);
        Barra bar = Child("Barra", controls, typeof(Animator)).AddComponent<Barra>();
        BulletPrefab = Prefab("Bala", "Bullet", typeof(DanoScript));

        // The player stays inactive until every PlayerWalking field and the Detector's link back
        // are set, so its components start with all references in place.
        Player = Inactive("Player");
        Player.transform.position = new Vector3(0, -0.25f);
        Player.AddComponent<Rigidbody2D>();
        Player.AddComponent<Animator>();
        var box = Player.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 1.5f);
        box.isTrigger = true;
        Feet = Child("Detector", Player);
        Feet.transform.localPosition = new Vector3(0, -0.5f);
        Feet.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.5f);
        GameObject[] arms = { Child("Brazo0", Player), Child("Brazo1", Player) };
        GameObject[] icons = { Child("Icono0", controls), Child("Icono1", controls) };
        var detectorScript = Feet.AddComponent<Detector>();
        Walking = Add<PlayerWalking>(Player, ("DetectorScript", detectorScript), ("SpeedInicial", 200f), ("JumpFix", 400f), ("VerticalAccelerationFix", 5f),
            ("Gravity", 1f), ("AlturaArma", 1f), ("JumpScript", Jump), ("FireScript", Fire), ("Detector", Feet),
            ("BalaPrefab", BulletPrefab), ("Bang", Prefab("Bang", "Untagged")), ("BarraClon", bar), ("ArrayIconsAmmo", icons),
            ("ArmasArray", arms), ("AmmoText", Ammo), ("Infinite", Infinite), ("GameOverCartel", GameOverSign),
            ("MelodiaSource", Player.AddComponent<AudioSource>()), ("ShotAudio", new[] { Clip("a"), Clip("b"), Clip("c"), Clip("d") }));
        // Detector and PlayerWalking refer to each other, so this link can be set only once
        // Walking exists.
        Set(detectorScript, "PScript", Walking);
        Player.SetActive(true);
        // Ten frames let the player settle on the floor. "AterrizaFalse" is then sent as the
        // landing animation's end would send it, so the player leaves its landing state before a
        // test begins.
        Engine.Step(10);
        Player.SendMessage("AterrizaFalse");
    }
}
