// The zombie (EnemyMainDef with its patrol and terrain detector) as a stage or a prefab holds it.
using UnityEngine;

public static class Zombies
{
    /// <summary>A zombie as a stage holds it: body, terrain detector and patrol, its prefabs and items, standing on the floor whose top is floorTop; a prefab when asked.</summary>
    public static EnemyMainDef Zombie(Stage s, GameObject[] items, float x, float floorTop = -1, int speed = 300, bool patrols = false, bool prefab = false)
    {
        GameObject rest = Prefab("RestoZombi", "RestoLaunch", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(SpriteRenderer));
        rest.AddComponent<DetectorAgarre>().IconosLaunch = new GameObject[3];
        GameObject go = prefab ? Prefab("Zombi", "Enemigo") : Inactive("Zombi");
        go.tag = "Enemigo";
        go.transform.position = new Vector3(x, floorTop + 0.95f);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.9f);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        GameObject sensor = Inactive("DetectorTerreno", go);
        sensor.tag = "Enemigo";
        sensor.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 2);
        sensor.GetComponent<BoxCollider2D>().isTrigger = true;
        sensor.SetActive(true);
        var zombie = go.AddComponent<EnemyMainDef>();
        var patrol = Add<PatrullaEnemigo>(go, ("EnemyScript", zombie), ("isMoving", patrols), ("TMinimo", 1), ("TMaximo", 2));
        var detector = Add<DetectorTerrenoEnemigo>(sensor, ("EnemyScript", zombie));
        foreach (var (field, value) in new (string, object)[] {
            ("PatScript", patrol), ("DetectorScript", detector), ("Ouch", Prefab("Ouch", "Untagged")), ("Resto", rest),
            ("RestoDef", Prefab("RestoDef", "Untagged")), ("ItemsArray", items), ("ParticleSangre", Prefab("Sangre", "Untagged")),
            ("ParticleMuerte", Prefab("Muerte", "Untagged")), ("IconoLlave", Prefab("Llave", "ItemLlave")),
            ("FreezeObject", Prefab("Hielo", "Untagged")), ("MelodiaSource", s.MainAudio), ("SquishAudio", new[] { Clip("Hit"), Clip("Die") }),
            ("TimeGelatina", 3), ("ProximidadPlayer", 3), ("DefaultSpeed", (float)speed), ("LayerGround", (LayerMask)LayerMask.GetMask("Plataforma")) })
            Set(zombie, field, value);
        if (!prefab) go.SetActive(true);
        return zombie;
    }
}
