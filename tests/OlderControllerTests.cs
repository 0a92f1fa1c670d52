/*
 * Drives PlayerWalking on an OldStage through the cross-platform input axes and the on-screen jump
 * and fire buttons. One test covers walking, turning, aiming height, jumping, landing, firing, a
 * weapon switch and death by touching an enemy. The theory builds the stage once per floor tag and
 * checks that crouch plus jump drops the player only through a "PlatformDown" floor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class OlderControllerTests : GameTest
{
    [Fact]
    public void AxisMovesAndTurnsJumpLandsFireSpendsAndAnEnemyKills()
    {
        OldStage o = OldStage.Build();
        Assert.True(o.Walking.isGrounded);
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Engine.Step(10);
        Assert.True(o.Player.transform.position.x > 0.7f);
        CrossPlatformInputManager.SetAxis("Horizontal", -1);
        Engine.Step(2);
        // Two frames of -1 are enough to turn the player: Gira is set, TrayectoriaBala becomes -25
        // and the x scale goes negative.
        Assert.True(o.Walking.Gira && o.Walking.TrayectoriaBala == -25 && o.Player.transform.localScale.x < 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);

        CrossPlatformInputManager.SetAxis("Vertical", -1);
        Engine.Step(3);
        // Holding down lowers AlturaArma from 1 to 0.77 within three frames, and one frame after
        // release it is back at 1.
        Assert.Equal(0.77f, o.Walking.AlturaArma, 3);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        Engine.Step();
        Assert.Equal(1, o.Walking.AlturaArma, 3);

        float floor = o.Player.transform.position.y;
        Stage.Tap(o.Jump);
        Engine.Step(5);
        Assert.True(o.Player.transform.position.y > floor + 0.5f && !o.Walking.isGrounded && o.Walking.Gravity > 1);
        Engine.Step(100);
        Assert.True(o.Walking.isGrounded);
        Assert.Equal(1, o.Walking.Gravity);
        Assert.Equal(floor, o.Player.transform.position.y, 2);

        o.Player.SendMessage("DisparoOn");
        Stage.Tap(o.Fire);
        Assert.Equal(-1, o.Walking.Municion);
        Assert.Equal(o.Player.transform.position.y + 1, GameObject.Find("Bala(Clone)").transform.position.y, 3);
        Assert.NotNull(GameObject.Find("Bang(Clone)"));
        o.Player.SendMessage("InvokeShotOn");
        Assert.Equal(1, o.Walking.Arma);
        Assert.Equal(100000000, o.Walking.Municion);
        Assert.True(o.Infinite.activeSelf);

        // An enemy trigger sits half a unit ahead at floor height. One frame of overlap is enough
        // to show the game-over sign and disable the controls canvas.
        GameObject enemy = Make("Zombi", o.Player.transform.position.x + 0.5f, floor, typeof(BoxCollider2D));
        enemy.tag = "Enemigo";
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step();
        Assert.True(o.GameOverSign.activeSelf);
        Assert.False(GameObject.Find("Controles").GetComponent<Canvas>().enabled);
    }

    [Theory]
    [InlineData("Platform", false)]
    [InlineData("PlatformDown", true)]
    public void CrouchAndJumpDropsThroughOnlyAPlatformDown(string tag, bool drops)
    {
        OldStage o = OldStage.Build(tag);
        float floor = o.Player.transform.position.y;
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        Engine.Step();
        Stage.Tap(o.Jump);
        // A drop shows at once as the Detector switched off. After 100 frames, a dropped player is
        // more than 3 below its start, having fallen toward the floor at -6.
        Assert.Equal(drops, !o.Feet.activeSelf);
        Engine.Step(100);
        Assert.Equal(drops, o.Player.transform.position.y < floor - 3);
    }
}
