using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
    static GameObject Pickup(string name, string tag, float x, System.Type script, params (string, object)[] fields)
    {
        GameObject go = Inactive(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, 0.5f);
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        Component c = go.AddComponent(script);
        foreach (var (field, value) in fields) Set(c, field, value);
        go.SetActive(true);
        return go;
    }

    /// <summary>A door one unit past its trigger detector at x.</summary>
    static GameObject Door(Stage s, float x)
    {
        GameObject door = Make("Puerta", x + 1, 0);
        GameObject detector = Inactive("DetectorPuerta");
        detector.transform.position = new Vector3(x, 0);
        detector.AddComponent<BoxCollider2D>().isTrigger = true;
        Add<DetectorPuerta>(detector, ("Puerta", door), ("MelodiaSource", s.MainAudio), ("ShotAudio", Clip("Door")));
        detector.SetActive(true);
        return door;
    }

    [Fact]
    public void CoinStarAndGoldKeyAreTakenAndTheKeyOpensTheDoor()
    {
        Stage s = Stage.Build();
        s.Settle();
        s.Item("ItemCoin1", 1, 0.5f, fields: ("Puntuacion", 50));
        GameObject star = Pickup("Estrella", "ItemEstrella", 2, typeof(Star), ("SquishAudio", Clip("StarSound")));
        GameObject key = Pickup("LlaveOro", "ItemLlave", 3, typeof(Llave), ("Oro", true), ("SquishAudio", Clip("KeySound")));
        GameObject door = Door(s, 5);
        GameObject arrow = s.Arrow;

        s.Right.UpCondicional();
        Engine.Run(0.3f);
        Assert.Equal(50, s.Script.Score);
        Assert.Equal("50", s.Score.text);
        Assert.Equal("Squish", s.MainAudio.lastOneShot.name);
        Assert.Null(GameObject.Find("ItemCoin1"));
        Assert.NotNull(GameObject.Find("Particula(Clone)"));
        Engine.Run(0.3f);
        Assert.True(s.Main.LiberaStar && s.StarGui.activeSelf && s.StarGui.GetComponent<Animator>().GetBool("Gira"));
        Assert.True(star == null);
        Engine.Run(0.3f);
        Assert.True(s.Script.LlaveOro && arrow.activeSelf && key == null);
        Engine.Run(0.6f);
        Assert.False(arrow.activeSelf);
        Assert.Equal("Door", s.MainAudio.lastOneShot.name);
        Assert.True(door.activeSelf);
        Engine.Run(1);
        Assert.False(door.activeSelf);
    }

    [Fact]
    public void DoorStaysShutWithoutTheGoldKeyAndTheBronzeKeyOnlySetsItsFlag()
    {
        Stage s = Stage.Build();
        s.Settle();
        Pickup("LlaveBronce", "ItemLlave", 1, typeof(Llave));
        GameObject door = Door(s, 3);
        s.Right.UpCondicional();
        Engine.Run(2);
        Assert.True(s.Script.LlaveBronce && !s.Script.LlaveOro);
        Assert.True(door.activeSelf);
    }

    [Fact]
    public void AmmoAndPistolItemsRespectTheWeaponHeld()
    {
        Stage s = Stage.Build();
        s.Main.ArmaActual = 2;
        s.Settle();
        s.Item("ItemMun", 0, 0.5f);
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        Engine.Step();
        Assert.Equal(2, s.Script.Arma);
        Assert.Equal(1, s.Script.ArmaAnterior);
        Assert.Equal("x5", s.Ammo.text);

        s.Item("ItemMetralleta", 0, 0.5f, myNumber: 4);
        s.Item("ItemMun", 0, 0.5f);
        Engine.Step();
        Assert.Equal(4, s.Script.Arma);
        Assert.Equal(10, s.Script.Municion[2]);
        Assert.Equal("x12", s.Ammo.text);
    }

    [Fact]
    public void ABulletBreaksAnItemThatGoesThreeSecondsLater()
    {
        Stage s = Stage.Build();
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        s.Settle();
        Item item = s.Item("ItemCoin1", 4, 0.3f);
        Stage.Tap(s.Fire);
        Engine.Step(3);
        Assert.True(item.GetComponent<Animator>().GetBool("Roto"));
        Assert.Equal("Crash", s.MainAudio.lastOneShot.name);
        Assert.Equal("Untagged", item.gameObject.tag);
        Engine.Run(1.5f);
        Assert.Equal(0.5f, item.GetComponent<SpriteRenderer>().color.a);
        Assert.True(item != null);
        Engine.Run(1.5f);
        Assert.True(item == null);
        Assert.Equal(0, s.Script.Score);
    }

    [Fact]
    public void ALimitedItemBlinksThreeSecondsBeforeItGoes()
    {
        Stage s = Stage.Build();
        Item item = s.Item("ItemCoin1", 8, 0.5f, fields: new (string, object)[] { ("isLimited", true), ("Duracion", 5) });
        Engine.Run(1.9f);
        Assert.False(item.GetComponent<Animator>().GetBool("Disp"));
        Engine.Run(0.2f);
        Assert.True(item.GetComponent<Animator>().GetBool("Disp"));
        Engine.Run(2.8f);
        Assert.True(item != null);
        Engine.Run(0.2f);
        Assert.True(item == null);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    [InlineData(3, true)]
    public void TakeGunStaysOnlyWhenTheSavedWeaponIsNoneOrCarried(int saved, bool stays)
    {
        GameObject icon = null;
        Stage s = Stage.Build(before: st =>
        {
            icon = Make("IconoTake", 0, 0);
            GameObject take = Prefab("TakeGun", "Untagged");
            Set(take.AddComponent<TakeGun>(), "Icon", icon);
            Set(st.Script, "TakeGun", take);
            st.Main.ArmaActual = saved;
        });
        Engine.Step(2);
        Assert.Equal(stays, GameObject.Find("TakeGun(Clone)") != null);
        Assert.Equal(stays, icon != null);
        if (!stays) return;
        Object.Destroy(icon);
        Engine.Step(2);
        Assert.Null(GameObject.Find("TakeGun(Clone)"));
    }
}
