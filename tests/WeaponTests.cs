/*
 * Checks the pistol, shotgun and machine gun, and the reload and speed pickups, on a stage where
 * WithPistol has already picked up a pistol. Shots go through the Fire button, by Tap, Shoot or
 * explicit down and up states. Animation events such as DisparaFalse, EnableShot and InstaDisparo
 * are delivered with SendMessage. The assertions read bullets and blasts by their "(Clone)" names,
 * ammo texts, Arma, and the bars' widths and speeds.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    /// <summary>
    /// The myNumber given to Item matches the Arma value checked after pickup: 1 for the pistol, 2
    /// for the shotgun.
    /// </summary>
    static Stage WithPistol()
    {
        Stage s = Stage.Build();
        s.Item("ItemPistola", 0, 0.5f, myNumber: 1);
        s.Settle();
        return s;
    }

    [Fact]
    public void PistolShotFliesTheFacingWayAndIsReArmedByTheAnimationEvents()
    {
        Stage s = WithPistol();
        Assert.Equal(1, s.Script.Arma);

        Stage.Tap(s.Fire);
        // The first bullet is renamed, so later Find calls see only bullets fired afterwards.
        GameObject bullet = GameObject.Find("Bala(Clone)");
        bullet.name = "First";
        Assert.NotNull(GameObject.Find("Bang(Clone)"));
        Engine.Step(5);
        Assert.True(bullet.transform.position.x > 2);

        // Neither tap spawns a bullet. After a shot, firing stays blocked until the bar's
        // EnableShot event, and DisparaFalse on the arm does not lift the block.
        Stage.Tap(s.Fire);
        s.Arms[1].SendMessage("DisparaFalse");
        Stage.Tap(s.Fire);
        Assert.Null(GameObject.Find("Bala(Clone)"));

        s.Bar.SendMessage("EnableShot");
        // A single step of left input turns the player, so the next bullet flies past x -1.
        s.Left.UpCondicional();
        Engine.Step();
        s.Left.UpFalse();
        Stage.Tap(s.Fire);
        Engine.Step(3);
        Assert.True(GameObject.Find("Bala(Clone)").transform.position.x < -1);
    }

    [Fact]
    public void ShotgunSpendsAShellAShotWithItsBlastAndReturnsToThePistolWhenEmpty()
    {
        Stage s = WithPistol();
        s.Item("ItemEscopeta", 0, 0.5f, myNumber: 2);
        Engine.Step();
        Assert.Equal(2, s.Script.Arma);
        Assert.Equal("x5", s.Ammo.text);

        // One shot takes the count from 5 to 4 and spawns the blast. Four more empty the shotgun,
        // which drops it from ItemsCont and switches back to Arma 1.
        s.Shoot(0);
        Assert.Equal("x4", s.Ammo.text);
        Assert.NotNull(GameObject.Find("ExplosionEscopeta(Clone)"));
        for (int i = 0; i < 4; i++) s.Shoot(0);

        Assert.Equal(1, s.Script.Arma);
        Assert.False(s.Script.ItemsCont[2]);
    }

    [Fact]
    public void MachineGunFiresBurstsOfUpToFourPerPress()
    {
        Stage s = WithPistol();
        s.Item("ItemMetralleta", 0, 0.5f, myNumber: 4);
        Engine.Step();

        s.Fire.SetDownState();
        Engine.Step();
        // Five InstaDisparo events arrive within one press, one more than the four-shot burst, and
        // the ammo ends at 8 with the bar's Barra flag set.
        for (int i = 0; i < 5; i++) s.Arms[4].SendMessage("InstaDisparo");
        s.Fire.SetUpState();

        Assert.Equal(8, s.Script.Municion[4]);
        Assert.Equal("x8", s.Ammo.text);
        Assert.True(s.Bar.Animacion2.GetBool("Barra"));
    }

    [Fact]
    public void ReloadAndSpeedItemsRaiseTheirBarsUpToTheirCaps()
    {
        Stage s = WithPistol();
        float speed = s.Script.SpeedFix, bar = s.Bar.Animacion2.speed;
        s.Item("ItemRecarga", 0, 0.5f);
        s.Item("ItemSpeed", 0, 0.5f);
        Engine.Step();
        // One reload pickup adds 0.15 to the bar's animation speed and sets ReloadBar to 20 wide;
        // one speed pickup multiplies SpeedFix by 1.05.
        Assert.Equal(bar + 0.15f, s.Bar.Animacion2.speed, 3);
        Assert.Equal(20, GameObject.Find("ReloadBar").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(speed * 1.05f, s.Script.SpeedFix, 3);

        for (int i = 0; i < 10; i++)
        {
            s.Item("ItemRecarga", 0, 0.5f);
            s.Item("ItemSpeed", 0, 0.5f);
            Engine.Step();
        }
        // After eleven pickups of each, both bars stop at 80 wide and SpeedFix stays between 275
        // and 290, so repeated pickups stop raising them.
        Assert.Equal(80, GameObject.Find("ReloadBar").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(80, GameObject.Find("SpeedBar").GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(s.Script.SpeedFix < 290 && s.Script.SpeedFix > 275);
    }
}
