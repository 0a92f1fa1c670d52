/*
 * Play-through tests of CameraFollow, a moving platform and a lift switched by a shot. Each test
 * builds a small stage, lets it settle, presses inputs, steps or runs the engine and then checks
 * positions and flags. The Camera helper gives the camera tests shared CameraFollow settings.
 */
using UnityEngine;
using Xunit;

public class CameraAndPlatformTests : GameTest
{
    [Fact]
    public void CameraFollowsThePlayerOncePastMinusThreeWithinItsBounds()
    {
        Stage s = Stage.Build(-6, 2.95f);
        s.Floor(0, 2.5f, 60);
        // The two cameras differ only in followY, so the loop below checks that following y never
        // changes x.
        GameObject cam = Camera(followY: true);
        GameObject flat = Camera(followY: false, Make("Camara", -4, 0.54f));
        GameObject below = Make("Fondo", 0, 0, typeof(FollowCamera));
        GameObject onEnable = Make("Nube", 0, 7, typeof(PosOnEnable));
        s.Settle();

        s.Right.UpCondicional();
        Engine.Step(10);
        // After ten frames, x still rests at -4, while y, which this camera follows, has moved
        // from 0.54 to 1.45 within two decimals.
        Assert.Equal(-4, cam.transform.position.x);
        Assert.Equal(1.45f, cam.transform.position.y, 2);
        Assert.Equal(cam.transform.position.y - 1, below.transform.position.y, 3);
        for (int i = 0; i < 100; i++)
        {
            Engine.Step();
            Assert.Equal(flat.transform.position.x, cam.transform.position.x, 3);
        }
        // The camera leaves -4 only once the player is past -3, and it keeps the player within 2.5
        // of its x.
        Assert.True(s.Player.transform.position.x > -3 && cam.transform.position.x > -4);
        Assert.InRange(s.Player.transform.position.x - cam.transform.position.x, -2.5f, 2.5f);

        // Re-enabling Nube runs PosOnEnable again, which puts it at the camera's current x with y
        // at 7.
        onEnable.SetActive(false);
        onEnable.SetActive(true);
        Assert.Equal(new Vector3(cam.transform.position.x, 7), onEnable.transform.position);
    }

    /// <summary>
    /// Adds CameraFollow to the given object, or to Main Camera, while that object is inactive, so
    /// the fields set here are in place before it is enabled again at (-4, 0.54, -10).
    /// </summary>
    GameObject Camera(bool followY, GameObject cam = null)
    {
        cam ??= GameObject.Find("Main Camera");
        cam.SetActive(false);
        cam.transform.position = new Vector3(-4, 0.54f, -10);
        Add<CameraFollow>(cam, ("FollowTrue", true), ("FollowY", followY), ("SmoothTime", 0.1f), ("TopeXIzq", -2f), ("TopeXDer", 2f), ("TopeEscenario", 10f));
        cam.SetActive(true);
        return cam;
    }

    [Fact]
    public void CameraStopsAtTheStageEndAndAtMinusFour()
    {
        Stage s = Stage.Build(-6);
        GameObject cam = Camera(followY: false);
        s.Settle();
        s.Right.UpCondicional();
        Engine.Run(8);
        Assert.Equal(10, cam.transform.position.x);

        s.Right.UpFalse();
        s.Left.UpCondicional();
        Engine.Run(10);
        Assert.Equal(-4, cam.transform.position.x);
    }

    [Fact]
    public void MovingPlatformCarriesItsRiderToEachEndAndLetsGoWhenItLeaves()
    {
        Stage s = Stage.Build(24, 2.45f);
        GameObject rail = Make("Rail", 24, 2);
        // The platform is a child of Rail at (24, 2), so a local x of 3 is world 27; it is enabled
        // only after its fields are set.
        GameObject platform = Inactive("PlataformaMovil", rail);
        platform.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        AudioSource sound = platform.AddComponent<AudioSource>();
        Add<PlataformaMovil>(platform, ("Horizontal", true), ("PosX", 3f), ("Vel", 0.05f), ("DelayMov", 1f),
            ("MSource", sound), ("MovimientoClip", Clip("Motor")));
        platform.SetActive(true);
        s.Settle();
        Assert.Same(platform.transform, s.Player.transform.parent);

        Engine.Run(2.1f);
        Assert.True(sound.isPlaying);
        // At 3.4 in all, the platform is at its far end and the rider has been carried to 27, with
        // the motor sound stopped.
        Engine.Run(1.3f);
        Assert.Equal(3, platform.transform.localPosition.x, 3);
        Assert.Equal(27, s.Player.transform.position.x, 1);
        Assert.False(sound.isPlaying);
        Engine.Run(2.5f);
        Assert.Equal(0, platform.transform.localPosition.x, 3);
        Assert.Equal(24, s.Player.transform.position.x, 1);

        s.Right.UpCondicional();
        Engine.Run(1);
        Assert.Null(s.Player.transform.parent);
    }

    [Fact]
    public void ShotButtonRaisesThePlatformOnceUntilItIsBackDown()
    {
        Stage s = Stage.Build();
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        GameObject lift = Inactive("PlataformaUp");
        lift.transform.position = new Vector3(10, 0);
        lift.AddComponent<Rigidbody2D>();
        lift.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
        lift.AddComponent<Animator>();
        GameObject button = Inactive("Boton");
        button.transform.position = new Vector3(5, 0.3f);
        button.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        button.AddComponent<Animator>();
        // Boton and PlataformaUp hold references to each other, so both links are set before
        // either object is activated.
        PlataformaUp up = Add<PlataformaUp>(lift, ("Tope", 3f), ("Vel", 500f));
        Boton boton = Add<Boton>(button, ("Plataforma", lift), ("PlatScript", up));
        Set(up, "BotonScript", boton);
        lift.SetActive(true);
        button.SetActive(true);
        s.Settle();

        Stage.Tap(s.Fire);
        Engine.Run(0.2f);
        Assert.True(boton.Switched && up.Sube);
        Engine.Run(0.4f);
        // Past Tope, which is 3, the lift has stopped rising, yet the button stays switched, so
        // one tap raises it only once.
        Assert.True(lift.transform.position.y > 3 && !up.Sube);
        Assert.True(boton.Switched);
        Engine.Run(1.5f);
        Assert.True(lift.transform.position.y <= 0 && !up.Baja);
        Assert.False(boton.Switched);
    }
}
