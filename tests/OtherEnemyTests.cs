/*
 * Builds five enemy types by hand, OldMan, Gelatina, Gusano, Zombi1 and EnemyMain, each on a Stage
 * or an OldStage, wiring their child detectors, prefabs and fields before activating them. Each
 * test then moves time forward and sends the messages the enemy's animations would send, checking
 * when it starts to walk, how it turns at a wall, how it reacts to bullets or damage, and what it
 * leaves when it dies. Body, Wall and Ball build the shared pieces. Tests that expect a Llave set
 * ObjetivoStage to 1 in Stage.Build's before step, while the player is still inactive.
 */
using UnityEngine;
using Xunit;

public class OtherEnemyTests : GameTest
{
    /// <summary>An enemy body standing on the floor whose top is at floorTop, built inactive.</summary>
    static GameObject Body(string name, float x, float floorTop, float width, float height, float pivotAboveBottom)
    {
        GameObject go = Inactive(name);
        go.tag = "Enemigo";
        // The pivot sits pivotAboveBottom above floorTop, and the offset height/2 -
        // pivotAboveBottom puts the box's bottom exactly on floorTop. For OldMan (height 1.9,
        // pivot 0.95), the pivot is at -0.05 with offset 0, so the box spans -1 to 0.9. For
        // Gelatina (height 1.5, pivot 0), the offset 0.75 gives the same -1 bottom.
        go.transform.position = new Vector3(x, floorTop + pivotAboveBottom);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        go.GetComponent<BoxCollider2D>().offset = new Vector2(0, height / 2 - pivotAboveBottom);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject Wall(float x, float height = 4, bool trigger = false)
    {
        // The centre is at -1 + height/2, so the wall's base is at y -1, the default floor top.
        // The default height of 4 spans -1 to 3, and a 0.25 half width puts the faces 0.25 either
        // side of x. A trigger wall is detected without blocking the body.
        GameObject wall = Make("Muro", x, -1 + height / 2, typeof(BoxCollider2D));
        wall.tag = "Muro";
        wall.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, height);
        wall.GetComponent<BoxCollider2D>().isTrigger = trigger;
        return wall;
    }

    /// <summary>Walking left toward the player at x 0, it speeds up by 1.6 once within 4 units.</summary>
    static void HurriesWithinFourOfThePlayer(GameObject go)
    {
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
        while (body.velocity.x > -4 && Time.time < 10) Engine.Step();
        // -3 times 1.6 gives -4.8. Ending between x 3.5 and 4.1 shows the change came about 4
        // units from the player at x 0.
        Assert.Equal(-4.8f, body.velocity.x, 2);
        Assert.InRange(go.transform.position.x, 3.5f, 4.1f);
    }

    /// <summary>
    /// A "RestoLaunch" prefab carrying DetectorAgarre. The tests read IconosLaunch on its spawned
    /// clone to see which items the dead enemy passed on.
    /// </summary>
    internal static GameObject Ball(string name) =>
        Prefab(name, "RestoLaunch", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(SpriteRenderer), typeof(DetectorAgarre));

    internal static OldMan OldMan(Stage s, float x, GameObject[] items)
    {
        GameObject go = Body("OldMan", x, -1, 1, 1.9f, 0.95f);
        GameObject ball = Ball("BolaOldMan");
        // The prefab starts with an empty three-slot IconosLaunch, so a clone holding the items
        // array shows the OldMan filled it.
        ball.GetComponent<DetectorAgarre>().IconosLaunch = new GameObject[3];
        var man = Add<OldMan>(go, ("ParticleDead", Prefab("Muerte", "Untagged")), ("ParticleBlood", Prefab("Sangre", "Untagged")),
            ("Resto", Prefab("RestoOldMan", "Untagged")), ("Bola", ball), ("ItemsArray", items), ("IconoLlave", Prefab("Llave", "ItemLlave")),
            ("FreezeObject", Prefab("Hielo", "Untagged")), ("DistanciaAtaque", 3), ("TimeGelatina", 2), ("TurboSpeed", 1f),
            ("MelodiaSource", go.AddComponent<AudioSource>()), ("SquishAudio", new[] { Clip("Grunido") }));
        // Activated only after every field is set.
        go.SetActive(true);
        return man;
    }

    [Fact]
    public void OldManChargesFreezesDiesAtFiveHitsAndLeavesRemainsAndABallWithItsItems()
    {
        Stage s = Stage.Build(before: st => st.Script.ObjetivoStage = 1);
        var items = new[] { s.ItemPrefab("ItemCoin1"), s.ItemPrefab("ItemMun"), s.ItemPrefab("ItemSpeed") };
        // A pistol item placed at the player's x 0 gives the player a gun for Shoot to fire.
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        OldMan man = OldMan(s, 2.5f, items);
        Engine.Step(2);
        // At 2.5 units from the player, the OldMan is within its DistanciaAtaque of 3. Two frames
        // later, TurboSpeed has gone from 1 to 1.8 and Turbo is on.
        Assert.Equal(1.8f, Get<float>(man, "TurboSpeed"));
        Assert.True(man.Anim.GetBool("Turbo"));

        // Renaming the prefab makes the next bullet a "BalaGelatina": the OldMan's animator stops
        // and a Hielo is spawned. Two seconds on, it moves at -3.6, the walk speed of 2 seen in
        // the next test times TurboSpeed 1.8, heading left toward the player.
        s.BulletPrefab.name = "BalaGelatina";
        s.Shoot();
        Assert.Equal(0, man.Anim.speed);
        Assert.NotNull(GameObject.Find("Hielo(Clone)"));
        Engine.Run(2);
        Assert.Equal(-3.6f, man.Rb.velocity.x, 3);
        s.BulletPrefab.name = "Bala";
        // After the freezing shot, four ordinary bullets leave it alive and the fifth kills it,
        // and the Hielo is gone.
        for (int i = 0; i < 4; i++) s.Shoot();
        Assert.False(man.Anim.GetBool("Muerte"));
        s.Shoot();
        Assert.True(man.Anim.GetBool("Muerte"));
        Assert.Null(GameObject.Find("Hielo(Clone)"));

        // "Cadaver" is sent as the death animation would send it. One frame later, man == null is
        // true through Unity's overloaded equality for destroyed objects, the kill is counted, and
        // the key, remains and ball with the items exist.
        man.SendMessage("Estados", "Cadaver");
        Engine.Step();
        Assert.True(man == null);
        Assert.Equal(1, s.Script.Muertes);
        Assert.NotNull(GameObject.Find("Llave(Clone)"));
        Assert.NotNull(GameObject.Find("RestoOldMan(Clone)"));
        Assert.Equal(items, GameObject.Find("BolaOldMan(Clone)").GetComponent<DetectorAgarre>().IconosLaunch);
    }

    [Fact]
    public void OldManWalksAfterTheDelayAndTurnsAtAWall()
    {
        // The player starts at x -20, so at x 3 the OldMan is far outside its attack range and
        // only walks.
        Stage s = Stage.Build(-20);
        OldMan man = OldMan(s, 3, new GameObject[3]);
        Wall(6);
        // No movement at 4.9 seconds and a speed of 2 at 5.1 seconds place the start delay between
        // the two. The wall at 6 then stands in its way.
        Engine.Run(4.9f);
        Assert.Equal(0, man.Rb.velocity.x);
        Engine.Run(0.2f);
        Assert.Equal(2, man.Rb.velocity.x, 3);
        Engine.Run(1.5f);
        Assert.True(man.transform.localScale.x > 0 && man.transform.position.x < 5.5f);
    }

    [Fact]
    public void GelatinaHopsOnItsEventsTurnsAtAWallAndABulletKillsItForItsItemAndRemains()
    {
        Stage s = Stage.Build(before: st => st.Script.ObjetivoStage = 1);
        var items = new[] { s.ItemPrefab("ItemCoin1"), s.ItemPrefab("ItemMun"), s.ItemPrefab("ItemSpeed") };
        GameObject ball = Ball("BolaGelatina");
        ball.GetComponent<DetectorAgarre>().IconosLaunch = new GameObject[3];
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        // A wall 0.5 tall at x 2.1, between the player at 0 and the Gelatina at 2.7.
        Wall(2.1f, 0.5f);
        // Pivot 0 puts the pivot on the floor top, and the collider offset lifts the box above it.
        GameObject go = Body("Gelatina", 2.7f, -1, 0.5f, 1.5f, 0);
        Add<Gelatina>(go, ("ParticleSangre", Prefab("Sangre", "Untagged")), ("ItemsArray", items), ("RestoDef", Prefab("RestoDef", "Untagged")),
            ("RestoBola", ball), ("IconoLlave", Prefab("Llave", "ItemLlave")));
        go.SetActive(true);
        Animator anim = go.GetComponent<Animator>();
        // Start is on with normal animator speed once just over five seconds have passed.
        Engine.Run(5.1f);
        Assert.True(anim.GetBool("Start") && anim.speed == 1);

        // "Salta" is sent as the hop animation would send it. After the first hop, the animator
        // runs at 1.8 and the Gelatina faces left. The next hop moves it right, away from the
        // wall.
        go.SendMessage("Salta");
        Engine.Run(1);
        Assert.Equal(1.8f, anim.speed);
        Assert.True(go.transform.localScale.x < 0);
        go.SendMessage("Salta");
        Assert.True(go.GetComponent<Rigidbody2D>().velocity.x > 0);
        Engine.Run(1);

        // One bullet kills it, and the HUD's kill count shows "1".
        s.Shoot();
        Engine.Run(0.2f);
        Assert.True(anim.GetBool("Muerte"));
        Assert.Equal("1", s.Killed.text);
        Assert.NotNull(GameObject.Find("Llave(Clone)"));
        // "TiraItem" and "Desaparece" are sent as the death animation would send them: the first
        // item, the coin, drops, the remains appear, and the object is destroyed.
        go.SendMessage("TiraItem");
        go.SendMessage("Desaparece");
        Engine.Step();
        Assert.True(go == null);
        Assert.NotNull(GameObject.Find("ItemCoin1(Clone)"));
        Assert.NotNull(GameObject.Find("RestoDef(Clone)"));
        Assert.Equal(items, GameObject.Find("BolaGelatina(Clone)").GetComponent<DetectorAgarre>().IconosLaunch);
    }

    [Fact]
    public void GusanoAttacksOnlyFacingItsSideTurnsAtWallsAndDiesOfTwoDamageForItsItem()
    {
        OldStage o = OldStage.Build();
        // Each Toque costs the Gusano this Damage, so two touches kill it.
        o.Walking.Damage = 1;
        // OldStage's upper floor top is at -1.25, so pivot 0 stands the worm on it.
        GameObject go = Body("Gusano", 6, -1.25f, 1, 0.5f, 0);
        GameObject wound = Child("Herida", go);
        // The attack child starts inactive. Ataca turns it on and FinAtaque turns it off.
        GameObject attack = Inactive("Ataque", go);
        GameObject bite = Child("Mordisco", attack, typeof(BoxCollider2D));
        bite.AddComponent<AtaqueGusDetector>();
        Chorro splash = Child("Chorro", go, typeof(Animator)).AddComponent<Chorro>();
        GameObject sensor = Inactive("DetectorGus", go);
        sensor.AddComponent<BoxCollider2D>().isTrigger = true;
        var worm = Add<Gusano>(go, ("ChorroScript", splash), ("Items", new[] { Prefab("Manzana", "Item") }), ("Herida", wound),
            ("AtaqueGus", attack), ("Left", true), ("Tminim", 1f), ("Tmaxim", 1f), ("DefaultSpeed", 100f));
        Add<AtaqueGus>(attack, ("GusScript", worm), ("DetectAg", bite));
        Add<DetectorGus>(sensor, ("GusScript", worm));
        sensor.SetActive(true);
        go.SetActive(true);
        Wall(4, trigger: true);

        Engine.Run(1.05f);
        Assert.True(worm.Animacion.GetBool("Ataque"));
        go.SendMessage("Ataca");
        Assert.True(attack.activeSelf);
        attack.SendMessage("FinAtaque");
        Assert.False(attack.activeSelf || worm.Animacion.GetBool("Ataque"));
        go.SendMessage("Para");
        go.SendMessage("ReanudaAnimacion");
        Engine.Step();
        // Left set moves it at -2, matching DefaultSpeed 100 times the 0.02 factor the player's
        // SpeedFix check also uses.
        Assert.Equal(-2, go.GetComponent<Rigidbody2D>().velocity.x, 3);
        // Moving left from 6 at 2, it reaches the trigger wall at 4 within a second and then moves
        // right.
        Engine.Run(1);
        Assert.False(worm.Gira);
        Assert.True(go.GetComponent<Rigidbody2D>().velocity.x > 0);
        // Facing away from the player at x 0, it does not start another attack.
        Engine.Run(1);
        Assert.False(worm.Animacion.GetBool("Ataque"));

        // The first touch shows the wound and the splash. The second drops the apple and takes the
        // body out of the physics simulation.
        go.SendMessage("Toque");
        Assert.True(wound.activeSelf && splash.GetComponent<Animator>().GetBool("Toque"));
        go.SendMessage("Toque");
        Assert.NotNull(GameObject.Find("Manzana(Clone)"));
        Assert.False(go.GetComponent<Rigidbody2D>().simulated);
    }

    [Fact]
    public void Zombi1WalksAfterTwoSecondsTurnsAtAWallHurriesNearThePlayerAndDropsItsItem()
    {
        OldStage o = OldStage.Build();
        o.Walking.Damage = 1;
        // Pivot 0.75 with height 1.5 stands the zombie on the floor top at -1.25.
        GameObject go = Body("Zombi1", 5, -1.25f, 1, 1.5f, 0.75f);
        GameObject sensor = Inactive("DetectorZ1", go);
        sensor.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 1.5f);
        sensor.GetComponent<BoxCollider2D>().isTrigger = true;
        ZombiMancha stain = Child("Mancha", go, typeof(Animator)).AddComponent<ZombiMancha>();
        Chorro splash = Child("Chorro", go, typeof(Animator)).AddComponent<Chorro>();
        var zombie = Add<Zombi1>(go, ("ZMScript", stain), ("ChorroScript", splash), ("Items", new[] { Prefab("Manzana", "Item") }),
            ("Gira", true), ("Ouch", Prefab("Ouch", "Untagged")), ("MelodiaSource", go.AddComponent<AudioSource>()), ("ShotAudio", new[] { Clip("a"), Clip("b") }));
        Add<DetectorZ1>(sensor, ("EnemyScript", zombie), ("PTScript", go.AddComponent<PatrullaEnemigo>()));
        sensor.SetActive(true);
        go.SetActive(true);
        Wall(7);
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();

        // Still at 1.9 seconds and moving at 3 by 2.1 seconds, so it starts walking at two
        // seconds. One second later it has met the wall and moves at -3.
        Engine.Run(1.9f);
        Assert.Equal(0, body.velocity.x);
        Engine.Run(0.2f);
        Assert.Equal(3, body.velocity.x, 2);
        Engine.Run(1);
        Assert.Equal(-3, body.velocity.x, 2);
        HurriesWithinFourOfThePlayer(go);

        // Four touches bring the stain's Vidas to 0, which drops the apple and leaves a trigger
        // with no physics.
        for (int i = 0; i < 4; i++) go.SendMessage("Toque");
        Assert.Equal(0, stain.Vidas);
        Assert.NotNull(GameObject.Find("Manzana(Clone)"));
        Assert.True(!body.simulated && go.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void EnemyMainWalksAfterTwoSecondsHurriesNearThePlayerAndItsDeathDropsItsItem()
    {
        OldStage o = OldStage.Build();
        o.Walking.Damage = 1;
        GameObject go = Body("EnemyMain", 7, -1.25f, 1, 1.5f, 0.75f);
        GameObject sensor = Inactive("DetectorTerreno", go);
        sensor.AddComponent<BoxCollider2D>().isTrigger = true;
        ZombiMancha stain = Child("Mancha", go, typeof(Animator), typeof(SpriteRenderer)).AddComponent<ZombiMancha>();
        Add<EnemyMain>(go, ("DetectorScript", sensor.AddComponent<DetectorTerrenoEnemigo>()), ("ZMScript", stain),
            ("Ouch", Prefab("Ouch", "Untagged")), ("Items", new[] { Prefab("Manzana", "Item") }), ("DefaultSpeed", -150f), ("TurboSpeed", 1f));
        sensor.SetActive(true);
        go.SetActive(true);
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();

        Engine.Run(1.9f);
        Assert.Equal(0, body.velocity.x);
        Engine.Run(0.2f);
        Assert.Equal(-3, body.velocity.x, 2);
        HurriesWithinFourOfThePlayer(go);

        // One touch takes Vidas to 3 and stops the enemy a frame later. Death then comes from the
        // "Muerte" and "Cadaver" messages, as its animations would send them.
        go.SendMessage("Toque");
        Assert.Equal(3, stain.Vidas);
        Engine.Step();
        Assert.Equal(0, body.velocity.x);
        go.SendMessage("Muerte");
        go.SendMessage("Cadaver");
        Assert.NotNull(GameObject.Find("Manzana(Clone)"));
        Assert.True(!body.simulated && go.GetComponent<BoxCollider2D>().isTrigger);
    }
}
