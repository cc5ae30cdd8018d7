/*
 * Checks the services around the game through the lines they log: screenshot sharing on the Levels
 * Test component, the rewarded video that opens a mission tip, the timing and NoAds rules of Ads,
 * and the Purchaser store. Each check reads text captured by Game.Do or Game.Started, so the
 * wording of those lines is part of what is checked.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ServiceTests
{
    [Fact]
    public void ShareWritesTheScreenshotAndHandsItToTheShareSheet()
    {
        Game g = new Game();
        // The screenshot goes into the data folder that Game created for this run.
        string file = Path.Combine(g.Data, "screenshot.png");
        string shared = g.Do("call Levels ShareScreenshotWithText Look at this");
        Assert.True(File.Exists(file));
        Assert.Contains("Share sheet: text \"Look at this\", file " + file + " (image/png)", shared);
        Assert.Contains("file " + file, g.Do("call Levels Share", "frames 1"));
        // raw stays null until Screenshot runs and a frame passes. Then its width matches the
        // screen.
        Assert.Null(Get<Test>("Levels").raw);
        g.Do("call Levels Screenshot", "frames 1");
        Assert.Equal(Screen.width, Get<Test>("Levels").raw.width);
        // Every png in the data folder is removed.
        g.Do("call Levels Clear_SavedScreenShots");
        Assert.Empty(Directory.GetFiles(g.Data, "*.png"));
    }

    [Fact]
    public void RewardedVideoOpensTheTipOfTheCurrentMission()
    {
        // Without Tips, TipButton starts a rewarded video. The panel opens only once the next
        // frame reports it watched, showing the tip for nextMission 4.
        Game g = new Game("nextMission=4");
        Assert.Contains("Ads: showing a rewarded video ad", g.Do("click TipButton"));
        Assert.False(Obj("TipsPanel").activeSelf);
        Assert.Contains("Ads: rewarded video watched to the end", g.Do("frames 1"));
        Assert.True(Obj("TipsPanel").activeSelf);
        Assert.Equal("Tip4", Get<Image>("TipImage").sprite.name);
        g.Do("click TipClose");
        Assert.False(Obj("TipsPanel").activeSelf);

        // With Tips 1, no ad is shown and Tip2 opens at once.
        g = new Game("Tips=1", "nextMission=2");
        Assert.DoesNotContain("Ads: showing", g.Do("click TipButton"));
        Assert.True(Obj("TipsPanel").activeSelf);
        Assert.Equal("Tip2", Get<Image>("TipImage").sprite.name);
    }

    [Fact]
    public void AdsAreShownAtMostOnceAMinuteAndNeverAfterNoAds()
    {
        // Thirty seconds after one interstitial, neither kind is shown. At 61 seconds a video is
        // shown, and reklamsayisi counts the two ads shown.
        Game g = new Game();
        Assert.Contains("Ads: showing a interstitial ad", g.Do("call Ads intersitial"));
        Assert.DoesNotContain("Ads: showing", g.Do("wait 30", "call Ads intersitial", "call Ads video"));
        Assert.Contains("Ads: showing a video ad", g.Do("wait 31", "call Ads video"));
        Assert.Equal(2, Pref("reklamsayisi"));

        // After Again, a 61-second wait is enough for an interstitial, and after the next Again
        // for a video.
        g = new Game();
        g.Do("wait 70", "call Ads intersitial");
        g = g.Again();
        Assert.Contains("Ads: showing a interstitial ad", g.Do("wait 61", "call Ads intersitial"));
        g = g.Again();
        Assert.Contains("Ads: showing a video ad", g.Do("wait 61", "call Ads video"));

        // With NoAds 1, nothing is fetched at start and both calls stay silent.
        g = new Game("NoAds=1");
        Assert.DoesNotContain("Ads: interstitial", g.Started);
        Assert.DoesNotContain("Ads:", g.Do("call Ads intersitial", "call Ads video"));
    }

    [Fact]
    public void StoreAnswersUnpaidAndOnlyACompletedPurchaseGrants()
    {
        Game g = new Game();
        // These clicks are not paid: no-ads is reported unpaid and tips fails as declined, so all
        // three prefs stay 0.
        string bought = g.Do("click BuyNoAds", "click BuyRange", "click BuyTips");
        Assert.Contains("Store: purchase of com.happy.noads not paid", bought);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.happy.tips', PurchaseFailureReason: PaymentDeclined", bought);
        Assert.Equal(0, Pref("NoAds") + Pref("Range") + Pref("Tips"));

        Purchaser store = Get<Purchaser>("Store");
        // ProcessPurchase returns Complete for each id, the unknown one included. The three known
        // ids bring the prefs' sum to 3.
        foreach (string id in new[] { Purchaser.noAds, Purchaser.range, Purchaser.tips, "com.other" })
            Assert.Equal(PurchaseProcessingResult.Complete, store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(id, ProductType.Consumable)))));
        Assert.Equal(3, Pref("NoAds") + Pref("Range") + Pref("Tips"));
        // After a restart, the bought range gives menzil 64 and the bought no-ads stops the
        // interstitial.
        g.Again();
        Assert.Equal(64, Get<Clickk>("StickyStone").menzil);
        Assert.DoesNotContain("Ads: interstitial", g.Do("call Ads intersitial"));
    }
}
