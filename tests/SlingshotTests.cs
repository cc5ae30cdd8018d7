/*
 * Follows a stone from choice to landing. NormalButton or StickyButton picks it, the held side
 * buttons turn it, and down and touch pull it. While aimed, Clickk keeps it within four units of
 * LineBack and places the trajectory points. On release the shot is counted. Once the stone has
 * slowed past the sling, Clickk and its spring go and diger takes over: the stone sticks or turns
 * green on a correct object and turns red otherwise. With no stones left, the mission fails five
 * seconds after the last one rests, unless a finish came first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SlingshotTests
{
    [Fact]
    public void TypeButtonsShowTheirStoneAndDrawTheChosenButtonLarger()
    {
        Game g = new Game();
        // The chosen button is 167.5 by 210 and the other is 134 by 168, which is 0.8 of that
        // size.
        g.Do("click NormalButton", "frames 1");
        Assert.True(Obj("NormalStone").activeSelf);
        Assert.False(Obj("StickyStone").activeSelf);
        Assert.Equal(new Vector2(167.5f, 210), Get<RectTransform>("NormalButton").sizeDelta);
        Assert.Equal(new Vector2(134, 168), Get<RectTransform>("StickyButton").sizeDelta);
        g.Do("click StickyButton", "frames 1");
        Assert.True(Obj("StickyStone").activeSelf);
        Assert.Equal(new Vector2(167.5f, 210), Get<RectTransform>("StickyButton").sizeDelta);
    }

    [Fact]
    public void HeldButtonsTurnTheStoneFiftyDegreesASecond()
    {
        Game g = new Game();
        // sag turns down and sol turns up at 50 degrees a second while held. One second of sag
        // gives 360 - 50 = 310. Two seconds of sol then give 310 + 100 = 410, which wraps to 50.
        // The wait after each Up shows that turning stops on release.
        g.Do("call Slingshot sagDown", "wait 1", "call Slingshot sagUp", "wait 1");
        Assert.Equal(310, Obj("StickyStone").transform.eulerAngles.z, 0);
        g.Do("call Slingshot solDown", "wait 2", "call Slingshot solUp", "wait 1");
        Assert.Equal(50, Obj("StickyStone").transform.eulerAngles.z, 0);
    }

    [Fact]
    public void RangeButtonAddsFourPreviewPoints()
    {
        Game g = new Game();
        // Each click adds one to Menzil and 4 to menzil, so 32 becomes 36. The label matches 1 +
        // 0.25 per step: 1.25 after one click, 2.0 after four, and 1.50 with Menzil 2 saved.
        g.Do("click RangePanel");
        Assert.Equal(1, Pref("Menzil"));
        Assert.Equal(36, Get<Clickk>("StickyStone").menzil);
        Assert.Equal("1.25seconds", Get<Text>("RangeLabel").text);
        g.Do("click RangePanel", "click RangePanel", "click RangePanel");
        Assert.Equal("2.0seconds", Get<Text>("RangeLabel").text);
        new Game("Menzil=2");
        Assert.Equal("1.50seconds", Get<Text>("RangeLabel").text);
    }

    [Fact]
    public void AimingMovesTheStoneWithinFourUnitsAndPlacesTheTrajectory()
    {
        Game g = new Game();
        // The stone follows the last touch in world space. The 20 points shrink along the path,
        // and the line has 32 positions, the same as the starting menzil.
        g.Do("down StickyStone", "touch 260 310", "touch 250 300");
        Transform stone = Obj("StickyStone").transform, back = Obj("LineBack").transform;
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(250, 300, 0)).x, stone.position.x, 3);
        Assert.True(Obj("Point1").transform.localScale.x > Obj("Point20").transform.localScale.x);
        Assert.True(Obj("Point20").transform.localScale.x > 0);
        Assert.Equal(32, Get<LineRenderer>("StickyStone").positionCount);
        Assert.NotEqual("", Get<Text>("AngleText").text);
        Assert.NotEqual("", Get<Text>("PowerText").text);
        Assert.Equal("pull", Get<AudioSource>("Slingshot").clip.name);
        Assert.True(Get<AudioSource>("Slingshot").isPlaying);
        // While the stone is pulled, StickyButton is disabled and RangePanel is grey.
        Assert.False(Get<Button>("StickyButton").enabled);
        Assert.Equal(Color.grey, Get<Image>("RangePanel").color);

        // A pull to the screen corner stops four units from LineBack, and the power reads 100.
        g.Do("touch 0 0");
        Assert.Equal(4, Vector2.Distance(stone.position, back.position), 3);
        Assert.Equal("100", Get<Text>("PowerText").text);
    }

    [Fact]
    public void LaunchCountsTheShotAndHandsTheStoneToDiger()
    {
        Game g = new Game();
        // Release makes the body dynamic with mass 1, counts one Yapiskan shot and sets the cost
        // to 350. It also turns camera follow on and shrinks the points to zero.
        g.Do("down StickyStone", "touch 250 300", "up StickyStone");
        Rigidbody2D body = Get<Rigidbody2D>("StickyStone");
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.Equal(1, body.mass);
        Assert.Equal(1, Pref("Yapiskan"));
        Assert.Equal("350", Get<Text>("CostText").text);
        Assert.Equal("x 1", Get<Text>("StickyCount").text);
        Assert.Equal("release", Get<AudioSource>("Slingshot").clip.name);
        Assert.True(Get<cameraKaydir>("Sky").targetFollow);
        Assert.Equal(Vector3.zero, Obj("Point1").transform.localScale);
        // At speed (10, 5) Clickk stays. At (3, 2) Clickk and the spring are removed, and diger
        // runs with a collider radius of 0.47.
        g.Do("speed StickyStone 10 5", "frames 1");
        Assert.NotNull(Get<Clickk>("StickyStone"));
        g.Do("speed StickyStone 3 2", "frames 1");
        Assert.Null(Get<Clickk>("StickyStone"));
        Assert.Null(Get<SpringJoint2D>("StickyStone"));
        Assert.True(Get<diger>("StickyStone").enabled);
        Assert.False(Get<LineRenderer>("LineBack").enabled);
        Assert.Equal(0.47f, Get<CircleCollider2D>("StickyStone").radius);

        // The normal stone has mass 5 and brings the cost from 350 to 450.
        g.Do("click NormalButton");
        g.Launch("NormalStone");
        Assert.Equal(5, Get<Rigidbody2D>("NormalStone").mass);
        Assert.Equal("450", Get<Text>("CostText").text);
    }

    [Fact]
    public void StickyStoneWeldsToWhatItHitsAndTakesItsColour()
    {
        Game g = new Game();
        g.Launch("StickyStone");
        // On Box0 the sticky stone gets a joint to its body, Box0 as parent, green colour and
        // dogru. The normal stone is then shown.
        g.Do("hit StickyStone Box0 4 0");
        Assert.Equal(Get<Rigidbody2D>("Box0"), Get<FixedJoint2D>("StickyStone").connectedBody);
        Assert.Equal("Box0", Obj("StickyStone").transform.parent.name);
        Assert.Equal(Color.green, Get<SpriteRenderer>("StickyStone").color);
        Assert.NotNull(Get<dogru>("StickyStone"));
        Assert.True(Obj("NormalStone").activeSelf);

        g.Launch("NormalStone");
        // A stone hitting the stuck one adds a second joint, and each lists the other in
        // baglantilar. The normal stone turns green too.
        g.Do("hit NormalStone StickyStone");
        Assert.Equal(2, Obj("StickyStone").GetComponents<FixedJoint2D>().Length);
        Assert.Contains(Obj("NormalStone").transform, Get<diger>("StickyStone").baglantilar);
        Assert.Contains(Obj("StickyStone").transform, Get<diger>("NormalStone").baglantilar);
        Assert.Equal(Color.green, Get<SpriteRenderer>("NormalStone").color);
    }

    [Fact]
    public void StickyStoneOnAWrongObjectTurnsRed()
    {
        Game g = new Game();
        g.Launch("StickyStone");
        // On Ground the stone turns red, gets no dogru, and its joint has no connected body.
        g.Do("hit StickyStone Ground");
        Assert.Equal(Color.red, Get<SpriteRenderer>("StickyStone").color);
        Assert.Null(Get<dogru>("StickyStone"));
        Assert.Null(Get<FixedJoint2D>("StickyStone").connectedBody);
    }

    [Fact]
    public void NormalStoneIsGreenWhileTouchingACorrectObject()
    {
        Game g = new Game();
        g.Do("click NormalButton");
        g.Launch("NormalStone");
        // The stone stays green on Ground while still touching Box0. It turns red and loses dogru
        // only when it parts from Box0, and turns green again on the next hit.
        g.Do("hit NormalStone Box0");
        Assert.Equal(Color.green, Get<SpriteRenderer>("NormalStone").color);
        g.Do("hit NormalStone Ground");
        Assert.Equal(Color.green, Get<SpriteRenderer>("NormalStone").color);
        g.Do("part NormalStone Box0");
        Assert.Equal(Color.red, Get<SpriteRenderer>("NormalStone").color);
        Assert.Null(Get<dogru>("NormalStone"));
        g.Do("hit NormalStone Box0");
        Assert.Equal(Color.green, Get<SpriteRenderer>("NormalStone").color);
    }

    [Fact]
    public void OutOfStonesFailsFiveSecondsLater()
    {
        Game g = new Game();
        g.Launch("StickyStone");
        g.Do("hit StickyStone Box0");
        g.Launch("NormalStone");
        // When the last stone stops, a screenshot is written and the buttons come back. The stone
        // rests under Box0.
        string rest = g.Do("speed NormalStone 0 0", "frames 1");
        Assert.Contains("Screenshot written", rest);
        Assert.True(Get<Button>("StickyButton").enabled);
        Assert.Equal(Color.white, Get<Image>("NormalButton").color);
        Assert.True(Get<Button>("RangePanel").enabled);
        Assert.Equal("Box0", Obj("NormalStone").transform.parent.name);
        // Failure shows between 4.9 and 5.1 seconds later. Finish reads Faild, nextMission is 1,
        // and Next is hidden while MainMenuButton and the screenshot are shown.
        g.Do("wait 4.9");
        Assert.False(Obj("Finish").activeSelf);
        g.Do("wait 0.2");
        Assert.True(Obj("Finish").activeSelf);
        Assert.Equal("Faild", Get<Text>("FinishText").text);
        Assert.Equal(1, Pref("nextMission"));
        Assert.False(Obj("Next").activeSelf);
        Assert.True(Obj("MainMenuButton").activeSelf);
        Assert.Equal("screenshot", Get<Image>("FinishShot").sprite.name);
        g.Do("click MainMenuButton");
        Assert.True(Obj("Menu").activeSelf);
    }

    [Fact]
    public void AFinishPanelOpenedInTheMeantimeWinsOverFailure()
    {
        Game g = new Game();
        g.Launch("StickyStone");
        g.Do("hit StickyStone Ground");
        g.Launch("NormalStone");
        // A zone finish reached while the failure timer runs wins: Finish shows success with Next.
        g.Do("hit NormalStone Ground", "frames 1", "enter Zone0 Box0", "wait 11.5");
        Assert.True(Obj("Finish").activeSelf);
        Assert.NotEqual("Faild", Get<Text>("FinishText").text);
        Assert.Equal(1, Pref("nextMission"));
        Assert.True(Obj("Next").activeSelf);
    }

    [Fact]
    public void DisabledOrHiddenButtonsRefuseClicks()
    {
        Game g = new Game();
        // While the stone is pulled, NormalButton is refused and the stone stays. A hidden Next is
        // refused too, so no restart is counted.
        g.Do("down StickyStone", "touch 250 300");
        Assert.Contains("refused: NormalButton is disabled", g.Do("click NormalButton"));
        Assert.True(Obj("StickyStone").activeSelf);
        Assert.Contains("refused: Next is not shown", g.Do("click Next"));
        Assert.Equal(0, Pref("RestartSayisi"));
    }
}
