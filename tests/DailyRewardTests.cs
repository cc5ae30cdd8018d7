/*
 * Checks the daily reward that the TimeManager on "DailyReward" grants once a 1.1 second wait has
 * let it read the date. That date is compared with the saved DailyDay and DailyMonth. The DailyKac
 * streak then climbs or starts over, Money is paid and RewardPanel opens. Dates come from the live
 * clock, from a local TimePage built on a fixed DateTime, or from test mode with MonthName and Day
 * set by hand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class DailyRewardTests
{
    [Fact]
    public void FirstStartReadsTheTimePageAndGivesDayOne()
    {
        // The clock is read on both sides of the start. If the day, month or hour rolls over in
        // between, either reading is accepted.
        DateTime before = DateTime.Now;
        Game g = new Game();
        g.Do("wait 1.1");
        DateTime after = DateTime.Now;
        // With nothing saved, the streak starts at 1, and day one pays 500 Money plus one Nitro
        // and one Slow.
        Assert.Equal(1, Pref("DailyKac"));
        Assert.Equal(500, Pref("Money"));
        Assert.Equal(1, Pref("Nitro"));
        Assert.Equal(1, Pref("Slow"));
        Assert.True(Obj("RewardPanel").activeSelf);
        Assert.Contains(Pref("DailyDay"), new[] { before.Day, after.Day });
        // DailyMonth is zero-based, one less than DateTime.Month, so March is stored as 2.
        Assert.Contains(Pref("DailyMonth"), new[] { before.Month - 1, after.Month - 1 });
        // The gift already taken is hidden and its text turns green. The next gift stays shown in
        // black.
        Assert.False(Obj("Gift1").activeSelf);
        Assert.Equal(Color.green, Get<Text>("GiftText1").color);
        Assert.True(Obj("Gift2").activeSelf);
        Assert.Equal(Color.black, Get<Text>("GiftText2").color);

        TimeManager daily = Get<TimeManager>("DailyReward");
        // Both strings are built from the same MonthName and Day the reward used. The time is in
        // 12-hour form with AM or PM.
        Assert.Matches(@"^\d{1,2}:\d\d:\d\d [AP]M$", daily.getCurrentTimeNow());
        Assert.Matches(@"^[A-Z][a-z]+day, " + daily.MonthName + " " + daily.Day + @", \d{4}$", daily.getCurrentDateNow());
        // Saat is accepted as the hour mod 12 or that plus 12. At 15:xx, for example, either 3 or
        // 15 passes.
        Assert.Contains(daily.Saat, new[] { before.Hour % 12, after.Hour % 12, before.Hour % 12 + 12, after.Hour % 12 + 12 });
    }

    [Fact]
    public void ASingleDigitDayIsReadAndAPageThatCannotBeReadChangesNothing()
    {
        // The page reports March 5, a single-digit day.
        using (TimePage page = new TimePage(() => new DateTime(2026, 3, 5, 9, 4, 7)))
        {
            Game g = new Game("DailyDay=4", "DailyMonth=2", "DailyKac=3");
            Get<TimeManager>("DailyReward")._url = page.Url;
            g.Do("wait 1.1");
            Assert.Equal("March", Get<TimeManager>("DailyReward").MonthName);
            Assert.Equal(5, Pref("DailyDay"));
            Assert.Equal(2, Pref("DailyMonth"));
            // The saved date is day 4 of month index 2, so March 5 is the next day: DailyDay
            // becomes 5 and the streak goes from 3 to 4.
            Assert.Equal(4, Pref("DailyKac"));
        }

        // Disposing the page before use leaves a URL where nothing answers.
        TimePage gone = new TimePage();
        gone.Dispose();
        Game failed = new Game("DailyDay=4", "DailyMonth=2", "DailyKac=3");
        Get<TimeManager>("DailyReward")._url = gone.Url;
        string read = failed.Do("wait 1.1");
        // A failed read only logs a message: no exception escapes, the streak and day keep their
        // saved values, and no panel opens.
        Assert.DoesNotContain("Exception", read);
        Assert.Contains("Saat okunamadi", read);
        Assert.Equal(3, Pref("DailyKac"));
        Assert.Equal(4, Pref("DailyDay"));
        Assert.False(Obj("RewardPanel").activeSelf);
    }

    /// <summary>
    /// Each row is saved day, month index and streak, then the date given and the expected streak
    /// and Money. For example, 4, 2, 3 then March 5 is the next day and climbs to 4 for 1500. 3, 2,
    /// 4 then March 5 skips a day and starts over at 1 for 500. A streak of 7 starts over at 1 even
    /// on the next day. 31, 11, 5 then January 1 crosses the year and climbs to 6 for 3000.
    /// </summary>
    [Theory]
    [InlineData(4, 2, 3, "March", 5, 4, 1500)]
    [InlineData(3, 2, 4, "March", 5, 1, 500)]
    [InlineData(4, 2, 7, "March", 5, 1, 500)]
    [InlineData(31, 0, 2, "February", 1, 3, 1000)]
    [InlineData(31, 0, 2, "February", 5, 1, 500)]
    [InlineData(31, 11, 5, "January", 1, 6, 3000)]
    public void ConsecutiveDaysClimbAndAGapStartsOver(int savedDay, int savedMonth, int savedKac, string month, int day, int kac, int money)
    {
        Game g = new Game("DailyDay=" + savedDay, "DailyMonth=" + savedMonth, "DailyKac=" + savedKac);
        TimeManager daily = Get<TimeManager>("DailyReward");
        // With test set, the MonthName and Day written below supply the date instead of a page.
        daily.test = true;
        daily.MonthName = month;
        daily.Day = day;
        g.Do("wait 1.1");
        Assert.Equal(kac, Pref("DailyKac"));
        Assert.Equal(money, Pref("Money"));
        Assert.Equal(day, Pref("DailyDay"));
        // The saved month is the month name's index in AyIsimleri, so February is 1.
        Assert.Equal(Array.IndexOf(daily.AyIsimleri, month), Pref("DailyMonth"));
        Assert.True(Obj("RewardPanel").activeSelf);
        Assert.False(Obj("Gift" + kac).activeSelf);
        // The following gift is checked only below day 7. At 7 there is none, so both sides are
        // false.
        Assert.Equal(kac < 7, kac < 7 && Obj("Gift" + (kac + 1)).activeSelf);
    }
}
