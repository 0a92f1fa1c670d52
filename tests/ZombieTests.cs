/*
 * Places zombies built by the Zombies helper on stages and checks how they behave. The file covers
 * the wait before walking, turning at a "Muro", chasing only on the player's floor, damage and
 * death drops, the Gelatina freeze, and climbing or dropping by platform tag. States are forced by
 * sending "Estados" with a state name. "FinalDesplazamiento" is sent where a clip's end event
 * would arrive. Each test runs the engine for set times and reads positions, Estado, TurboSpeed
 * and animator flags.
 */
using UnityEngine;
using Xunit;

public class ZombieTests : GameTest
{
    Stage s;
    GameObject[] items;

    EnemyMainDef Zombie(float x, float floorTop = -1, int speed = 300, bool patrols = false)
    {
        // ??= builds the item prefabs on the first call and reuses that array for every zombie in
        // the test, which lets the death test compare the rest's IconosLaunch with it.
        items ??= new[] { s.ItemPrefab("ItemCoin1"), s.ItemPrefab("ItemMun"), s.ItemPrefab("ItemSpeed") };
        return Zombies.Zombie(s, items, x, floorTop, speed, patrols);
    }

    /// <summary>
    /// A "Muro"-tagged collider 0.5 wide and 4 tall at x, for the zombie to turn at.
    /// </summary>
    static GameObject Wall(float x)
    {
        GameObject wall = Make("Muro", x, 0, typeof(BoxCollider2D));
        wall.tag = "Muro";
        wall.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 4);
        return wall;
    }

    [Fact]
    public void WaitsWalksTurnsAtAWallChasesAndDiesOfBulletsLeavingKeyRemainsAndItems()
    {
        // With ObjetivoStage at 1 the single kill reaches the target, and bullet Damage 2 takes
        // two hits to kill.
        s = Stage.Build(before: st => st.Script.ObjetivoStage = 1);
        s.BulletPrefab.GetComponent<DanoScript>().Damage = 2;
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        EnemyMainDef zombie = Zombie(6);
        Wall(9);
        // The zombie stands still until about five seconds: still at x 6 at 4.9 s, past 6.5 and
        // walking by 5.3 s.
        Engine.Run(4.9f);
        Assert.Equal(6, zombie.transform.position.x);
        Engine.Run(0.4f);
        Assert.True(zombie.transform.position.x > 6.5f && zombie.Animacion.GetBool("Walking"));

        Engine.Run(0.6f);
        Assert.True(zombie.Gira && zombie.transform.localScale.x < 0);
        while (zombie.TurboSpeed == 1 && Time.time < 10) Engine.Step();
        Assert.True(zombie.transform.position.x < 3.1f && zombie.Animacion.GetBool("Follow"));
        Assert.Equal(1.6f, zombie.TurboSpeed);

        s.Shoot();
        // The first hit of 2 leaves Vidas at 2 in "Toque"; the second puts it in "Muriendo",
        // untagged and with Die set, while the player stays alive.
        Assert.Equal(2, zombie.Vidas);
        Assert.Equal("Toque", zombie.Estado);
        s.Shoot();
        Assert.Equal("Muriendo", zombie.Estado);
        Assert.True(zombie.Animacion.GetBool("Die") && zombie.gameObject.tag == "Untagged");
        Assert.True(s.Script.isAlive);

        // Forcing "Cadaver" destroys the zombie, adds the kill to the Killed text, and drops the
        // key and the rest.
        zombie.SendMessage("Estados", "Cadaver");
        Engine.Step();
        Assert.True(zombie == null);
        Assert.Equal("1", s.Killed.text);
        Assert.NotNull(GameObject.Find("Llave(Clone)"));
        Assert.Equal(items, GameObject.Find("RestoZombi(Clone)").GetComponent<DetectorAgarre>().IconosLaunch);
    }

    [Fact]
    public void AfterAWallTurnTheTurnIsLockedForASecond()
    {
        // The player is placed far to the west, so no chase interferes.
        s = Stage.Build(-20);
        EnemyMainDef zombie = Zombie(6);
        Wall(9);
        Engine.Run(5.6f);
        Assert.True(zombie.Gira);
        float x = zombie.transform.position.x;
        Engine.Run(0.3f);
        // Within 0.3 s of the turn it is still turned and has gone more than a unit west, so it
        // does not flip back while it is still near the wall.
        Assert.True(zombie.Gira && zombie.transform.position.x < x - 1);
    }

    [Theory]
    [InlineData(false, 1.6f)]
    [InlineData(true, 1f)]
    public void ItChasesOnlyAPlayerOnItsFloor(bool playerHigher, float turbo)
    {
        // The two player heights put the player either on the zombie's floor or on the raised one;
        // TurboSpeed stays 1 for the raised one.
        s = Stage.Build(0, playerHigher ? 1.95f : -1.05f);
        s.Floor(0, 1.5f, 4);
        EnemyMainDef zombie = Zombie(2.8f);
        Engine.Run(0.5f);
        Assert.Equal(turbo, zombie.TurboSpeed);
    }

    [Fact]
    public void OnlyTheKillThatReachesTheTargetDropsTheKey()
    {
        // With a target of 2, the first kill drops no key and the second drops one.
        s = Stage.Build(-20, before: st => st.Script.ObjetivoStage = 2);
        EnemyMainDef first = Zombie(4), second = Zombie(8);
        Engine.Step();
        first.SendMessage("Estados", "Cadaver");
        Engine.Step();
        Assert.Null(GameObject.Find("Llave(Clone)"));
        second.SendMessage("Estados", "Cadaver");
        Engine.Step();
        Assert.NotNull(GameObject.Find("Llave(Clone)"));
    }

    [Fact]
    public void AGelatinaBulletFreezesItWithNoDamageForTimeGelatinaFromTheLastHit()
    {
        s = Stage.Build();
        s.BulletPrefab.name = "BalaGelatina";
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        // A negative speed sends the zombie west, toward the player.
        EnemyMainDef zombie = Zombie(3, speed: -300);
        Engine.Run(5.05f);
        s.Shoot();
        Engine.Run(1);
        s.Shoot();
        float x = zombie.transform.position.x;
        // 2.8 s after the second hit, which is still within TimeGelatina 3, the zombie has not
        // moved and the ice is present. At 3.1 s the ice is gone and the zombie is walking again,
        // so the timer restarted at that hit and not at the first one 3.8 s earlier.
        Engine.Run(2.8f);
        Assert.Equal(0, zombie.Vidas);
        Assert.Equal(x, zombie.transform.position.x, 2);
        Assert.NotNull(GameObject.Find("Hielo(Clone)"));
        Engine.Run(0.3f);
        Assert.Null(GameObject.Find("Hielo(Clone)"));
        Assert.Equal("Camina", zombie.Estado);
    }

    [Theory]
    [InlineData("PlatformUp", "Subiendo")]
    [InlineData("Platform", "Camina")]
    public void ItClimbsOnlyFromUpTerrain(string tag, string state)
    {
        s = Stage.Build(-20, floorTag: tag);
        EnemyMainDef zombie = Zombie(3);
        Engine.Run(5.5f);
        zombie.SendMessage("Estados", "MiraUp");
        zombie.SendMessage("Estados", "Subiendo");
        Assert.Equal(state, zombie.Estado);
        // Only "PlatformUp" lets "Subiendo" take hold and sets UpCoeficiente to 1; on "Platform"
        // the zombie stays in "Camina".
        Assert.Equal(tag == "PlatformUp" ? 1 : 0, zombie.GetComponent<PatrullaEnemigo>().UpCoeficiente);
    }

    [Fact]
    public void ItClimbsThroughAOneWayPlatformAndWalksOnIt()
    {
        s = Stage.Build(-20, floorTag: "PlatformUp");
        s.Floor(5, 2.5f, 8, oneWay: true);
        EnemyMainDef zombie = Zombie(5);
        Engine.Run(5.1f);
        zombie.SendMessage("Estados", "MiraUp");
        zombie.SendMessage("Estados", "Subiendo");
        Assert.Equal("Subiendo", zombie.Estado);
        // Steps until the body reaches the platform height, standing 0.95 above a top of 3, or
        // until 100 steps have run.
        for (int i = 0; i < 100 && zombie.transform.position.y < 3 + 0.95f; i++) Engine.Step();
        zombie.SendMessage("FinalDesplazamiento");
        Engine.Run(0.2f);
        Assert.Equal(3 + 0.95f, zombie.transform.position.y, 2);
        // Where it drops the last bit onto the platform ("Cae"), the landing resumes the fall
        // pose's clip, whose end event ends that move too.
        zombie.SendMessage("FinalDesplazamiento");
        float x = zombie.transform.position.x;
        Engine.Run(0.2f);
        Assert.Equal("Camina", zombie.Estado);
        Assert.Equal(3 + 0.95f, zombie.transform.position.y, 2);
        // Once landed, it walks on: in "Camina", at the same height, and more than 0.5 further
        // east within 0.2 s.
        Assert.True(zombie.transform.position.x > x + 0.5f);
    }

    [Fact]
    public void ItDropsThroughADownPlatformFallsAndLandsWithCollisionRestored()
    {
        s = Stage.Build(-20);
        GameObject upper = s.Floor(5, 1.5f, 4, "PlatformDown");
        EnemyMainDef zombie = Zombie(5, floorTop: 2);
        Engine.Run(5.5f);
        zombie.SendMessage("Estados", "MiraDown");
        // After 0.2 s "Bajando" becomes "Cae". A second later the zombie is on the lower floor at
        // -1 + 0.95, BcPlatform is cleared and DownCoeficiente is 1.
        zombie.SendMessage("Estados", "Bajando");
        Assert.Equal("Bajando", zombie.Estado);
        Engine.Run(0.2f);
        Assert.Equal("Cae", zombie.Estado);
        Engine.Run(1);
        Assert.Equal(-1 + 0.95f, zombie.transform.position.y, 1);
        Assert.Null(zombie.BcPlatform);
        Assert.Equal(1, zombie.GetComponent<PatrullaEnemigo>().DownCoeficiente);
    }

    [Theory]
    [InlineData("PlatformDown", "Subiendo", "MiraDown")]
    [InlineData("PlatformUp", "Bajando", "MiraUp")]
    public void ThePatrolTimerLooksTheWayTheTerrainAllows(string tag, string failedMove, string look)
    {
        s = Stage.Build(-20, floorTag: tag);
        EnemyMainDef zombie = Zombie(3);
        Engine.Run(5.5f);
        // The move that the terrain refuses is tried. Within 2 s, which is the helper's TMaximo,
        // the patrol timer makes the zombie look the way the tag allows.
        zombie.SendMessage("Estados", failedMove);
        Engine.Run(2);
        Assert.Equal(look, zombie.Estado);
    }
}
