/*
 * Drives scene behaviour through the Game harness. Each test builds a fresh Game, feeds it
 * scripted input and timing commands with Do, then checks components found by object name with Get
 * and Obj. The tests cover camera dragging, pinch zoom and target following, a blast that reshapes
 * a body and pushes nearby pieces, and ground contact deactivating an object after a delay.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class WorldTests
{
    [Fact]
    public void SkyDragPansTwoFingersZoomAndTheCameraFollowsTheStone()
    {
        Game g = new Game();
        cameraKaydir sky = Get<cameraKaydir>("Sky");
        Vector3 start = Camera.main.transform.position;
        g.Do("touch 960 540", "down Sky", "touch 760 540", "frames 30");
        // A 200-pixel drag to the left should move the camera right by 200/1920 × 45, about 4.69
        // world units.
        Assert.Equal(start.x + 200f / 1920 * 45, Camera.main.transform.position.x, 2);
        g.Do("pinch 800 540 1100 540", "pinch 700 540 1200 540");
        // Widening the finger gap from 300 to 500 pixels should set the orthographic size to 9.
        Assert.Equal(9, Camera.main.orthographicSize);
        g.Do("pinch 900 540 1000 540");
        // Narrowing the gap to 100 pixels should raise the size to 15.
        Assert.Equal(15, Camera.main.orthographicSize);
        g.Do("lift", "up Sky", "frames 60");
        Assert.False(sky.basildimi);
        Vector3 anchor = Camera.main.WorldToScreenPoint(Obj("AnchorLeft").transform.position);
        Assert.Equal(sky.cameraOncePos[0].x, anchor.x, 1);
        Assert.Equal(sky.cameraOncePos[0].y, anchor.y, 1);

        // A new Game resets the scene, so the follow check starts from the default camera.
        g = new Game();
        g.Do("down StickyStone", "touch 250 300", "up StickyStone", "frames 30");
        Assert.Equal(Obj("StickyStone").transform, Get<cameraKaydir>("Sky").Target);
        Assert.Equal(15, Camera.main.orthographicSize);
        Assert.True(Camera.main.transform.position.x < -0.3f);
    }

    [Fact]
    public void HardHitBlowsTheBodyUpAndPushesWhatTouchesIt()
    {
        Game g = new Game("nextMission=1");
        g.Do("hit Barrel1 Piece1_0 1 0", "hit Barrel1 Piece1_1 1 0", "part Barrel1 Piece1_1");
        Assert.False(Get<Animator>("Barrel1").enabled);
        Assert.Equal(Vector2.zero, Get<Rigidbody2D>("Piece1_0").velocity);
        // The two strength-1 hits left everything still, and a strength-3 hit sets off the blast.
        g.Do("hit Barrel1 Piece1_2 3 0");
        Assert.True(Get<AudioSource>("Barrel1").isPlaying);
        Assert.True(Get<Animator>("Barrel1").enabled);
        Assert.Equal(5, Get<CircleCollider2D>("Barrel1").radius);
        Assert.True(Get<CircleCollider2D>("Barrel1").isTrigger);
        Assert.Equal(RigidbodyType2D.Static, Get<Rigidbody2D>("Barrel1").bodyType);
        Assert.True(Get<Rigidbody2D>("Piece1_0").velocity.x > 0);
        Assert.True(Get<Rigidbody2D>("Piece1_2").velocity.y > 0);
        // Piece1_1 was parted before the blast and should stay unpushed.
        Assert.Equal(Vector2.zero, Get<Rigidbody2D>("Piece1_1").velocity);
        g.Do("enter Barrel1 Piece1_3");
        Assert.True(Get<Rigidbody2D>("Piece1_3").velocity.sqrMagnitude > 0);
        g.Do("wait 0.2");
        Assert.Null(Get<EdgeCollider2D>("Barrel1"));
        g.Do("wait 0.8");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Barrel1");
    }

    [Fact]
    public void GroundDeactivatesWhatHitsItFiveSecondsLater()
    {
        Game g = new Game();
        // Box0 should still be active at 4.9 seconds and inactive by 5.1 seconds.
        g.Do("hit Ground Box0", "wait 4.9");
        Assert.True(Obj("Box0").activeSelf);
        g.Do("wait 0.2");
        Assert.False(Obj("Box0").activeSelf);
    }
}
