/*
 * Plays missions to their end. KnockDown moves a mission's pieces away and waits, then the Levels
 * mission1 script turns the share of pieces down into a result. It sets stars by the shots used,
 * saves levelstar and nextMission, and opens Finish. Zone missions instead finish after the right
 * box rests in the zone through a countdown. Further tests follow the coins as the cost grows, and
 * the Next and Restart buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MissionTests
{
    /// <summary>
    /// Moves pieces 0 to pieces-1 to 12, k, then waits 2.1 and 2 seconds. It returns everything
    /// logged during both waits.
    /// </summary>
    static string KnockDown(Game g, int mission, int pieces = 4)
    {
        for (int k = 0; k < pieces; k++) g.Do("move Piece" + mission + "_" + k + " 12 " + k);
        return g.Do("wait 2.1", "wait 2");
    }

    [Fact]
    public void KnockingDownMostPiecesWinsTheMission()
    {
        Game g = new Game("nextMission=1");
        Assert.True(Obj("Progress").activeSelf);
        // One piece moved gives %20 in red with a fill width of 80, and that piece turns green.
        g.Do("move Piece1_0 12 0", "frames 1");
        Assert.Equal("%20", Get<Text>("ProgressText").text);
        Assert.Equal(Color.red, Get<Text>("ProgressText").color);
        Assert.Equal(80, Get<RectTransform>("ProgressFill").sizeDelta.x, 3);
        Assert.Equal(Color.green, Get<SpriteRenderer>("Piece1_0").color);
        // Four pieces down reach %80, which is already enough to win.
        string won = KnockDown(g, 1);
        Assert.Equal("%80", Get<Text>("ProgressText").text);
        Assert.Contains("Screenshot written", won);
        Assert.Contains("Leaderboard: score 0 sent to YOUR_LEADERBOARD_MISSIONS2_ID", won);
        Assert.True(Get<AudioSource>("Tower1").isPlaying);
        Assert.True(Obj("Finish").activeSelf);
        Assert.True(Obj("Star3").activeSelf);
        // Mission index 1 is won, so the text names Missions 2 and nextMission becomes 2.
        Assert.Equal("Missions 2", Get<Text>("MissionText").text);
        Assert.Equal(3, Pref("levelstar1"));
        Assert.Equal(2, Pref("nextMission"));
        Assert.Equal(2, Get<mission1>("Levels").NextMission);
    }

    [Fact]
    public void StarsGoByCostAndTheBestIsKept()
    {
        // Yapiskan is set to 2, 3 and 4 shots, giving 2, 1 and 0 stars. In the 1-star run,
        // levelstar1 is saved as 2 first, so the better score is kept.
        foreach (var (shots, stars) in new[] { (2, 2), (3, 1), (4, 0) })
        {
            Game g = new Game("nextMission=1", "levelstar1=" + (stars == 1 ? 2 : 0));
            PlayerPrefs.SetInt("Yapiskan", shots);
            KnockDown(g, 1);
            Assert.Equal(stars > 0, Obj("Star1").activeSelf);
            Assert.Equal(stars > 1, Obj("Star2").activeSelf);
            Assert.False(Obj("Star3").activeSelf);
            Assert.Equal(stars == 1 ? 2 : stars, Pref("levelstar1"));
        }
    }

    [Fact]
    public void CoinsFlyOffAsTheCostPassesEachThreshold()
    {
        Game g = new Game();
        // Coin3 stays after the sticky shot and is gone after the normal one, while Coin2 remains.
        // TargetCost then moves from 350 to 700.
        Assert.Equal("350", Get<Text>("TargetCost").text);
        g.Launch("StickyStone");
        g.Do("hit StickyStone Ground");
        Assert.True(Obj("Coin3").activeSelf);
        g.Launch("NormalStone");
        Assert.False(Obj("Coin3").activeSelf);
        Assert.True(Obj("Coin2").activeSelf);
        Assert.Equal("700", Get<Text>("TargetCost").text);
    }

    [Fact]
    public void CorrectObjectRestingInTheZoneCountsDownToSuccess()
    {
        Game g = new Game();
        // Box0 in Zone0 shows 5 after 1.1 seconds and Succeed five seconds later, with the zone
        // audio on. Within four more seconds the mission finishes with 3 stars and the Shade.
        g.Do("enter Zone0 Box0", "wait 1.1");
        Assert.Equal("5", Get<Text>("Countdown").text);
        g.Do("wait 5");
        Assert.Equal("Succeed", Get<Text>("Countdown").text);
        Assert.True(Get<AudioSource>("Zone0").enabled);
        string done = g.Do("wait 4");
        Assert.Contains("Leaderboard: score 0 sent to YOUR_LEADERBOARD_MISSIONS1_ID", done);
        Assert.Contains("Leaderboard: showing YOUR_LEADERBOARD_MISSIONS1_ID", done);
        Assert.True(Obj("Finish").activeSelf);
        Assert.True(Obj("Star3").activeSelf);
        Assert.Equal(3, Pref("levelstar0"));
        Assert.Equal(1, Pref("nextMission"));
        Assert.True(Obj("Shade").activeSelf);
    }

    [Fact]
    public void LeavingTheZoneStopsTheCountdown()
    {
        Game g = new Game();
        // Leaving after 2 seconds clears the text and sets Timme back to 0. Eight more seconds
        // bring no finish.
        g.Do("enter Zone0 Box0", "wait 2", "exit Zone0 Box0", "frames 1");
        Assert.Equal("", Get<Text>("Countdown").text);
        Assert.Equal(0, Get<bitis>("Zone0").Timme);
        g.Do("wait 8");
        Assert.False(Obj("Finish").activeSelf);
    }

    [Fact]
    public void NextButtonShowsAVideoAndLoadsTheNextMission()
    {
        Game g = new Game();
        // Ten seconds in the zone finish mission 0. Next then shows a video ad and activates
        // Mission1.
        g.Do("enter Zone0 Box0", "wait 10");
        string next = g.Do("click Next");
        Assert.Contains("Ads: showing a video ad", next);
        Assert.True(Obj("Mission1").activeInHierarchy);
        Assert.False(Obj("Finish").activeSelf);
    }

    [Fact]
    public void AfterMissionTenMoreThanTwentyStarsGoOnElseBackToTheMenu()
    {
        // Stars 0 to 8 are saved at two each, then at one each. After mission 9 is won, the first
        // run opens Mission10 and the second keeps Finish shown. The Menu is active in both.
        foreach (int each in new[] { 2, 1 })
        {
            Game g = new Game("nextMission=9", "levelstar0=" + each, "levelstar1=" + each, "levelstar2=" + each, "levelstar3=" + each, "levelstar4=" + each,
                "levelstar5=" + each, "levelstar6=" + each, "levelstar7=" + each, "levelstar8=" + each);
            g.Do("click Play");
            KnockDown(g, 9);
            g.Do("click Next");
            Assert.Equal(each == 2, Obj("Mission10").activeInHierarchy);
            Assert.True(Obj("Menu").activeSelf);
            Assert.Equal(each == 1, Obj("Finish").activeSelf);
        }
    }

    [Fact]
    public void ZoneMissionsExitToTheMenuAtEveryTenth()
    {
        // Winning zone mission 19 saves nextMission 20, but Next shows the Menu with Mission19
        // still in place.
        Game g = new Game("nextMission=19");
        g.Do("click Play", "enter Zone19 Box19", "wait 10", "click Next");
        Assert.True(Obj("Menu").activeSelf);
        Assert.True(Obj("Mission19").activeInHierarchy);
        Assert.Equal(20, Pref("nextMission"));
    }

    [Fact]
    public void RestartReloadsTheSameOrThePreviousMission()
    {
        // Restart counts one RestartSayisi, reloads Mission3 and then shows WatchVideo.
        // RestartPrev counts again and goes back to Mission2.
        Game g = new Game("nextMission=3");
        Assert.False(Obj("WatchVideo").activeSelf);
        g.Do("frames 5", "click Restart");
        Assert.Equal(1, Pref("RestartSayisi"));
        Assert.True(Obj("Mission3").activeInHierarchy);
        Assert.True(Obj("WatchVideo").activeSelf);
        g.Do("click RestartPrev");
        Assert.Equal(2, Pref("RestartSayisi"));
        Assert.True(Obj("Mission2").activeInHierarchy);
        Assert.False(Obj("Mission3").activeSelf);

        // At mission 0, RestartPrev keeps nextMission at 0.
        g = new Game();
        g.Do("click RestartPrev");
        Assert.Equal(0, Pref("nextMission"));
        Assert.True(Obj("Mission0").activeInHierarchy);
    }
}
