/*
 * Drives the menu as it starts and as its buttons are clicked. It covers the saved mission shown,
 * the start-up lines of the ad and store scripts, and the language taken from LANG or the saved
 * dil. It also covers the sound and music switches read again after Again, the info panel,
 * tutorial steps, moving decorations, debug keys and the items resource. PlayerPrefs passed to
 * Game are set before the first frame, so start-up code sees them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void StartRunsEveryScriptAndShowsTheSavedMission()
    {
        // With nextMission 3, Mission3 is active in the hierarchy and Mission0 is not.
        Game g = new Game("nextMission=3");
        Assert.True(Obj("Mission3").activeInHierarchy);
        Assert.False(Obj("Mission0").activeInHierarchy);
        // Started holds the console output of the first frame, so these lines show what each
        // script logged at start.
        Assert.Contains("Ads: interstitial ad fetched", g.Started);
        Assert.Contains("Store: initialized with com.happy.noads, com.happy.range, com.happy.tips", g.Started);
        Assert.Contains("Ads: rewarded video ad fetched", g.Started);
        Assert.Contains("Ads: video ad fetched", g.Started);
        Assert.True(Get<AudioSource>("Menu").isPlaying);
        Assert.Equal(1, AudioListener.volume);
        Assert.StartsWith("Background", Get<SpriteRenderer>("Sky").sprite.name);
        // With nothing saved, menzil starts at 32. A range click raises it to 36 and the bought
        // range to 64.
        Assert.Equal("32", Get<Clickk>("StickyStone").menzil.ToString());
    }

    /// <summary>
    /// LANG is changed only while the action runs and is restored even if it throws, so later
    /// starts see the previous value.
    /// </summary>
    static void WithLanguage(string lang, Action action)
    {
        string before = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", lang);
        try { action(); } finally { Environment.SetEnvironmentVariable("LANG", before); }
    }

    [Fact]
    public void FirstStartTakesTheMachineLanguageAndFallsBackToEnglish()
    {
        // On a first start, when ilkkez is not yet set, LANG decides: tr_TR gives dil 1. Setting
        // ilkkez to 1 makes this happen once.
        WithLanguage("tr_TR.UTF-8", () => new Game());
        Assert.Equal(1, Pref("dil"));
        Assert.Equal(1, Pref("ilkkez"));
        Assert.Equal("Flag1", Get<Image>("Language").sprite.name);
        Assert.Equal("Oyna", Get<Text>("LabelPlay").text);
        Assert.Equal("Başarılı", Get<Text>("FinishText").text);
        Assert.Equal("İpucu", Get<Text>("LabelTip").text);

        // An unknown language falls back to English, which is dil 3.
        WithLanguage("xx_XX.UTF-8", () => new Game());
        Assert.Equal(3, Pref("dil"));
        Assert.Equal("Play", Get<Text>("LabelPlay").text);

        // Once ilkkez is set, the saved dil wins over LANG: dil 5 shows German although LANG is
        // Turkish.
        WithLanguage("tr_TR.UTF-8", () => new Game("ilkkez=1", "dil=5"));
        Assert.Equal("Spielen", Get<Text>("LabelPlay").text);
    }

    [Fact]
    public void LanguageButtonCyclesFromRussianToTurkishAndSkipsTwo()
    {
        // dil 10 shows Russian. One click wraps to 1, the next jumps to 3, passing over 2, and the
        // next shows French.
        Game g = new Game("ilkkez=1", "dil=10");
        Assert.Equal("Играть", Get<Text>("LabelPlay").text);
        g.Do("click Language");
        Assert.Equal(1, Pref("dil"));
        Assert.Equal("Oyna", Get<Text>("LabelPlay").text);
        Assert.Equal("Flag1", Get<Image>("Language").sprite.name);
        g.Do("click Language");
        Assert.Equal(3, Pref("dil"));
        Assert.Equal("Play", Get<Text>("LabelPlay").text);
        g.Do("click Language");
        Assert.Equal("Jouer", Get<Text>("LabelPlay").text);
    }

    [Fact]
    public void SoundButtonTogglesAndIsAppliedAtTheNextStart()
    {
        // sound 1 means muted: AudioListener.volume drops to 0 and the button turns grey.
        Game g = new Game();
        g.Do("click Sound");
        Assert.Equal(1, Pref("sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(Color.grey, Get<Image>("Sound").color);
        // Again starts over on the same data folder, so the saved value is applied at start
        // without a click.
        g.Again();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(Color.grey, Get<Image>("Sound").color);
        g.Do("click Sound");
        Assert.Equal(0, Pref("sound"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(Color.white, Get<Image>("Sound").color);
    }

    [Fact]
    public void MusicButtonTogglesAndIsAppliedAtTheNextStart()
    {
        Game g = new Game();
        // music 1 stops the Menu source and greys its button. After Again the source stays stopped
        // until a second click starts it.
        g.Do("click Music");
        Assert.Equal(1, Pref("music"));
        Assert.False(Get<AudioSource>("Menu").isPlaying);
        Assert.Equal(Color.grey, Get<Image>("Music").color);
        g.Again();
        Assert.False(Get<AudioSource>("Menu").isPlaying);
        g.Do("click Music");
        Assert.True(Get<AudioSource>("Menu").isPlaying);
        Assert.Equal(Color.white, Get<Image>("Music").color);
    }

    [Fact]
    public void InfoPanelAndShadeOpenAndClose()
    {
        Game g = new Game();
        g.Do("click InfoOpen");
        Assert.True(Obj("Info").activeSelf);
        Assert.True(Obj("Shade").activeSelf);
        g.Do("click InfoClose");
        Assert.False(Obj("Info").activeSelf);
        Assert.False(Obj("Shade").activeSelf);
    }

    [Fact]
    public void TutorialShowsTheStepForTheSavedProgressAndTheHandStartsOver()
    {
        // tutorial 1 selects Step1, and Step0 is hidden.
        Game g = new Game("tutorial=1");
        Assert.True(Obj("Step1").activeInHierarchy);
        Assert.False(Obj("Step0").activeSelf);

        // The hand is moved to its start point by the first extra frame, not during start, and
        // then plays the touchhh state.
        g = new Game();
        Vector3 start = new Vector3(-12, 1.5f, 0);
        Assert.NotEqual(start, Obj("Hand").transform.position);
        g.Do("frames 1");
        Assert.Equal(start, Obj("Hand").transform.position);
        Assert.Equal("touchhh", Get<Animator>("Hand").state);

        // At tutorial 3 the tutorial shows Step3 at mission 10 but is hidden at mission 4.
        new Game("tutorial=3", "nextMission=10");
        Assert.True(Obj("Step3").activeInHierarchy);
        new Game("tutorial=3", "nextMission=4");
        Assert.False(Obj("Tutorial").activeSelf);
    }

    [Fact]
    public void DecorationsMoveAndPulseAndPrivacyPolicyOpens()
    {
        Game g = new Game();
        // One second turns the Play button away from 0 degrees. Twenty more frames change the
        // label colour and tint Zone0.
        g.Do("wait 1");
        Assert.NotEqual(0, Obj("Play").transform.eulerAngles.z);
        Color label = Get<Text>("LabelPlay").color;
        g.Do("frames 20");
        Assert.NotEqual(label, Get<Text>("LabelPlay").color);
        Assert.NotEqual(Color.white, Get<SpriteRenderer>("Zone0").color);
        Assert.Contains("Open URL: https://drive.google.com/file/d/PRIVACY_POLICY_FILE_ID/view?usp=sharing", g.Do("click Privacy"));

        g = new Game();
        // Starting at 350 degrees, one frame keeps z between 350 and 360.
        Obj("Play").transform.eulerAngles = new Vector3(0, 0, 350);
        g.Do("frames 1");
        Assert.InRange(Obj("Play").transform.eulerAngles.z, 350, 360);
    }

    [Fact]
    public void DebugKeysPauseAndDeleteSavedData()
    {
        Game g = new Game("nextMission=2");
        // Key P logs a Debug.Break line. Home deletes every saved value, so the prefs dump no
        // longer lists nextMission.
        Assert.Contains("Debug.Break: the game is paused", g.Do("key P"));
        g.Do("key Home");
        Assert.Empty(PlayerPrefs.All);
        Assert.DoesNotContain("nextMission", g.Do("prefs"));
    }

    [Fact]
    public void ItemsResourceHoldsEveryLanguage()
    {
        // The nine names must come in this order. For every entry, Rate, Backround7 and Tips5 must
        // be neither null nor empty.
        ItemContainer items = ItemContainer.Load("items");
        Assert.Equal(new[] { "TR", "English", "French", "German", "Arabic", "Spanish", "Chinese", "Porteguese", "Russian" }, items.items.Select(i => i.name));
        Assert.All(items.items, i => Assert.False(string.IsNullOrEmpty(i.Rate) || string.IsNullOrEmpty(i.Backround7) || string.IsNullOrEmpty(i.Tips5)));
    }
}
