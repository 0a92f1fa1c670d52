/*
 * Drives PlayerMainScript on a Stage through its on-screen pads and jump button. The first class
 * walks, turns, crouches, jumps and lands the player. The rule class checks that a pad pressed
 * again with no other pad between is ignored, that holding jump gives one jump, that crouch plus
 * jump drops only through a "PlatformDow" floor, and that a jump from below passes only through a
 * platform carrying a PlatformEffector2D.
 */
using UnityEngine;
using Xunit;

public class PlayerMovementTests : GameTest
{
    [Fact]
    public void PadsWalkAndTurnCrouchAndJumpLands()
    {
        // With the default floor top at -1, a standing pivot is at -1.05. Starting at -0.55 leaves
        // the player half a unit up, so Settle has to land it.
        Stage s = Stage.Build(0, -0.55f);
        s.Settle();
        Assert.True(s.Script.isGrounded);
        float x = s.Player.transform.position.x;

        s.Right.UpCondicional();
        Engine.Step(10);
        // Ten frames in, the horizontal speed equals SpeedFix scaled by 0.02.
        Assert.Equal(s.Script.SpeedFix * 0.02f, s.Body.velocity.x, 3);
        Assert.True(s.Player.transform.position.x > x + 0.7f);
        s.Right.UpFalse();

        s.Left.UpCondicional();
        Engine.Step(10);
        // EvaluaGiro -1 with a negative x scale means the player turned to face left.
        Assert.Equal(-1, s.Script.EvaluaGiro);
        Assert.True(s.Player.transform.localScale.x < 0);
        Assert.True(s.Body.velocity.x < 0);
        s.Left.UpFalse();

        s.Down.UpCondicional();
        Engine.Step();
        Assert.True(s.Script.Agachado && s.Animator.GetBool("Agacha"));
        s.Down.UpFalse();
        Engine.Step();
        Assert.False(s.Script.Agachado);

        float floor = s.Player.transform.position.y;
        Stage.Tap(s.Jump);
        Engine.Step(5);
        Assert.True(s.Player.transform.position.y > floor + 0.5f);
        Assert.True(s.Animator.GetBool("Down"));
        Engine.Step(60);
        // About 65 frames after the jump, the player is back on the floor with the Aterriza flag
        // set, and the landing has spawned a Polvo.
        Assert.True(s.Script.isGrounded && s.Animator.GetBool("Aterriza"));
        Assert.Equal(floor, s.Player.transform.position.y, 2);
        Assert.NotNull(GameObject.Find("Polvo(Clone)"));
    }
}

public class PlayerMovementRuleTests : GameTest
{
    [Fact]
    public void PadPressedTwiceWithNoOtherBetweenDoesNothing()
    {
        Stage s = Stage.Build();
        s.Settle();
        s.Right.UpCondicional();
        s.Right.UpFalse();

        // Right was the last pad pressed, so this second Right press leaves the player still. A
        // Down press in between makes the next Right press move it.
        s.Right.UpCondicional();
        Engine.Step(5);
        Assert.Equal(0, s.Body.velocity.x);

        s.Down.UpCondicional();
        s.Down.UpFalse();
        s.Right.UpCondicional();
        Engine.Step(5);
        Assert.True(s.Body.velocity.x > 0);
    }

    [Fact]
    public void OnePressGivesOneJump()
    {
        Stage s = Stage.Build();
        s.Settle();
        // Holding jump for 60 frames jumps and lands once. After "Neutro", the still-held button
        // does not lift the player again. Only a release and a new tap do.
        s.Jump.SetDownState();
        Engine.Step(60);
        s.Player.SendMessage("EstadosPlayer", "Neutro");
        float floor = s.Player.transform.position.y;
        Engine.Step(5);
        Assert.Equal(floor, s.Player.transform.position.y, 2);

        s.Jump.SetUpState();
        Stage.Tap(s.Jump);
        Engine.Step(3);
        Assert.True(s.Player.transform.position.y > floor + 0.3f);
    }

    [Theory]
    [InlineData("Platform", false)]
    [InlineData("PlatformDow", true)]
    public void CrouchAndJumpDropsThroughOnlyADowPlatform(string tag, bool drops)
    {
        Stage s = Stage.Build(floorTag: tag);
        // A second floor at y -5.5 has its top at -5, so a dropped player ends with its pivot at
        // -5.05, against -1.05 on the upper floor.
        s.Floor(0, -5.5f, 60);
        GameObject zone = Inactive("Raycast");
        zone.tag = "Raycast";
        zone.AddComponent<BoxCollider2D>().size = new Vector2(1, 3);
        zone.GetComponent<BoxCollider2D>().isTrigger = true;
        zone.SetActive(true);
        s.Settle();
        s.Right.UpCondicional();
        Engine.Step(20);
        s.Right.UpFalse();
        s.Down.UpCondicional();
        Engine.Step();

        Stage.Tap(s.Jump);
        Engine.Step(60);

        Assert.Equal(drops ? -5.05f : -1.05f, s.Player.transform.position.y, 2);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AJumpFromBelowGoesThroughOnlyAOneWayPlatformAndLandsOnIt(bool oneWay)
    {
        Stage s = Stage.Build();
        // A platform 4 wide with its top at 1.0 hangs over the player. A one-way platform is
        // passed on the way up and landed on, leaving the pivot at 0.95. A solid one sends the
        // player back to -1.05.
        s.Floor(0, 0.5f, 4, oneWay: oneWay);
        s.Settle();
        Stage.Tap(s.Jump);
        Engine.Step(90);
        Assert.Equal(oneWay ? 0.95f : -1.05f, s.Player.transform.position.y, 2);
    }
}
