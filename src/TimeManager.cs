/*
 * Runs a daily-reward check against a clock scraped from a web page. Awake keeps one shared
 * instance, and Start launches getTime. Unless test is set, getTime downloads _url and cuts the
 * time and date out of two HTML spans into Saat, Dakika, Saniye, MonthName and Day. It then
 * compares that date with the stored DailyDay and DailyMonth to extend, restart or leave the
 * streak in DailyKac, and adds the matching rewards to PlayerPrefs. Finally it marks the claimed
 * days in the GunkuHediyeler list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {
    private string _timeData;


    private string _currentTime;
    private string _currentDate;

    public int Saniye;
    public int Dakika;
    public int Saat;
    /// <summary>
    /// Parsing appends to MonthName rather than assigning it, so any text already there stays in
    /// front of the scraped month.
    /// </summary>
    public string MonthName;
    public int Day;

    public Transform[] GunkuHediyeler;
    public Text[] GunkuHediyelerText;
    public Color Yesil, BlackColor;
    /// <summary>
    /// DailyMonth stores an index into AyIsimleri, and the rollover check reads AyCeker at that
    /// same stored index, so both arrays must use the same month order.
    /// </summary>
    public string[] AyIsimleri;
    public int[] AyCeker;

    /// <summary>
    /// When true, getTime skips the download and parsing and runs the reward logic on the inspector
    /// values of MonthName and Day.
    /// </summary>
    public bool test;

    public int SonDailyDay;
    public int SonDailyMont;

    public Text TimeText;
    public Transform Panel;

    // URL to get time from
    public string _url = "https://www.worldtimeserver.com/time-zones/eet";

    // Singleton creation
    public static TimeManager sharedInstance = null;

    // Create a singleton.
    private void Awake() {
        // The first instance claims sharedInstance; any later one destroys its whole game object,
        // not only this component.
        if (sharedInstance == null) {
            sharedInstance = this;
        } else if (sharedInstance != this) {
            Destroy(gameObject);
        }
    }


    public IEnumerator getTime() {
        yield return new WaitForSeconds(1f);
        SonDailyDay = PlayerPrefs.GetInt("DailyDay");
        SonDailyMont = PlayerPrefs.GetInt("DailyMonth");
        if (!test) {
            // Yielding the WWW suspends the coroutine until the request finishes, and its text is
            // copied out before Dispose.
            WWW www = new WWW(_url);
            yield return www;
            //saat dakika saniye
            _timeData = www.text;
            www.Dispose();
            // The marker is 33 characters, so adding 34 also skips its closing '>' and lands on
            // the first text character. A missing marker makes IndexOf return -1, giving 33, which
            // the < 34 test catches. wordsEnd is the text length up to the next closing span tag.
            int wordsStart = _timeData.IndexOf("<span id=\"theTime\" class=\"fontTS\"") + 34;
            int wordsEnd = wordsStart < 34 ? -1 : _timeData.Substring(wordsStart).IndexOf("</span>");
            if (wordsEnd < 0) {
                Debug.Log("Saat okunamadi: " + _url);
                yield break;
            }

            string Timme = _timeData.Substring(wordsStart, wordsEnd);
            // _currentTime keeps the trimmed text from before the letters are stripped;
            // getCurrentTimeNow returns it.
            _currentTime = Timme.Trim();
            if (Timme.Contains(" ")) {
                Timme = Timme.Replace(" ", string.Empty);
            }
            if (Timme.Contains("M")) {
                Timme = Timme.Replace("M", string.Empty);
            }
            if (Timme.Contains("A")) {
                Timme = Timme.Replace("A", string.Empty);
            }
            if (Timme.Contains("P")) {
                Timme = Timme.Replace("P", string.Empty);
            }
            // After every space, 'M', 'A' and 'P' is removed, the code reads digits from fixed
            // positions, assuming two characters before the hour. Position 3 tells the hour width
            // apart. In "xx10:25:07" it is '0', giving Saat 10, Dakika 25 and Saniye 7. In
            // "xx9:05:30" it is ':', giving 9, 5 and 30. A non-digit at a read position makes
            // float.Parse throw, which stops the coroutine before any reward logic runs.
            if (Timme[3] != ':') {
                Saat = (int)(float.Parse(Timme[2].ToString()) * 10) + (int)float.Parse(Timme[3].ToString());
                Dakika = (int)(float.Parse(Timme[5].ToString()) * 10) + (int)float.Parse(Timme[6].ToString());
                Saniye = (int)(float.Parse(Timme[8].ToString()) * 10) + (int)float.Parse(Timme[9].ToString());
            } else {
                Saat = (int)float.Parse(Timme[2].ToString());
                Dakika = (int)(float.Parse(Timme[4].ToString()) * 10) + (int)float.Parse(Timme[5].ToString());
                Saniye = (int)(float.Parse(Timme[7].ToString()) * 10) + (int)float.Parse(Timme[8].ToString());
            }
            // This marker is exactly 20 characters including '>'. A missing one leaves wordsStart
            // at 19, and the method stops without touching rewards or the UI.
            wordsStart = _timeData.IndexOf("<span class=\"font6\">") + 20;
            wordsEnd = wordsStart < 20 ? -1 : _timeData.Substring(wordsStart).IndexOf("</span>");
            if (wordsEnd < 0) {
                Debug.Log("Tarih okunamadi: " + _url);
                yield break;
            }
            Timme = _timeData.Substring(wordsStart, wordsEnd);
            _currentDate = Timme.Trim();
            if (Timme.Contains(" ")) {
                Timme = Timme.Replace(" ", string.Empty);

            }

            if (Timme.Contains("\n")) {
                Timme = Timme.Replace("\n", string.Empty);

            }

            // After spaces and newlines are removed, this copies the text between the first comma
            // and the next comma (or the end) onto MonthName. It then ends both loops by pushing
            // their indices to the length. For "Day,Month15,Year" it appends "Month15"; text with
            // no comma appends nothing.
            for (int i = 0; i < Timme.Length; i++) {
                if (Timme[i] == ',') {
                    for (int j = i + 1; j < Timme.Length; j++) {
                        if (Timme[j] != ',') {
                            MonthName += Timme[j];
                        } else {
                            j = Timme.Length;
                        }
                    }
                    i = Timme.Length;
                }
            }
            //ayi bul
            for (int i = 0; i < MonthName.Length; i++) {
                try {
                    int gunte = (int)float.Parse(MonthName[i].ToString());

                    if (i == MonthName.Length - 1) {
                        Day = gunte;
                        MonthName = MonthName.Substring(0, i);
                    } else {
                        Day = gunte * 10 + (int)float.Parse(MonthName[i + 1].ToString());
                        i = MonthName.Length;
                        int kacinci02 = MonthName.Length - 2;
                        string ayIsmi = "";
                        for (int d = 0; d < kacinci02; d++) {
                            ayIsmi += MonthName[d];
                        }
                        MonthName = ayIsmi;
                    }
                } catch (System.Exception) {

                }
            }

        }
        //---------------------------------------------------
        int kacinciAydayiz = 0;
        // Takes the last matching index, and 0 when no name matches, so an unknown month name
        // counts as the first month.
        for (int i = 0; i < AyIsimleri.Length; i++) {
            if (AyIsimleri[i] == MonthName) {
                kacinciAydayiz = i;
            }
        }


        // At most one branch runs, tried in order. First is a month rollover: the stored day
        // equals AyCeker at the stored month, and today is day 1 of the next AyIsimleri month,
        // wrapping by the modulo. Then comes the next day within the same month, then any other
        // different date. When the stored day and month equal today's, no branch runs and nothing
        // is paid.
        if (PlayerPrefs.GetInt("DailyDay") == AyCeker[PlayerPrefs.GetInt("DailyMonth")] && MonthName == AyIsimleri[(PlayerPrefs.GetInt("DailyMonth") + 1) % AyIsimleri.Length] && Day == 1) {
            // A stored month of 11 is handled separately. There the rollover pays only when
            // MonthName is literally "January" on day 1; otherwise the chain grants nothing.
            if (PlayerPrefs.GetInt("DailyMonth") != 11) {
                if (MonthName == AyIsimleri[PlayerPrefs.GetInt("DailyMonth") + 1] && Day == 1) {
                    // DailyKac rises by one up to 7 and wraps from 7 to 1. On a first run the
                    // stored values read as 0, so it starts at 1. Today's day and month index are
                    // saved in both cases.
                    if (PlayerPrefs.GetInt("DailyKac") < 7) {
                        PlayerPrefs.SetInt("DailyKac", PlayerPrefs.GetInt("DailyKac") + 1);
                        Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                        PlayerPrefs.SetInt("DailyDay", Day);
                        PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
                    } else {
                        PlayerPrefs.SetInt("DailyKac", 1);
                        Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                        PlayerPrefs.SetInt("DailyDay", Day);
                        PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
                    }
                    // Tiers grow with the streak. Day 1 adds 500 Money and one Nitro and one Slow.
                    // OyunHakki starts at day 4, and only day 7 adds a Kristal. This table is
                    // repeated in the other branches, so changing a tier means changing every
                    // copy.
                    if (PlayerPrefs.GetInt("DailyKac") == 1) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 1);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 1);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 2) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 750);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 2);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 2);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 3) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 3);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 3);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 4) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1500);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 4);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 4);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 5);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 5) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 5);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 5);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 6) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 3000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 7) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 20);
                        PlayerPrefs.SetInt("Kristal", PlayerPrefs.GetInt("Kristal") + 1);
                    }
                    Panel.gameObject.SetActive(true);

                }
            } else {
                if (MonthName == "January" && Day == 1) {
                    if (PlayerPrefs.GetInt("DailyKac") < 7) {
                        PlayerPrefs.SetInt("DailyKac", PlayerPrefs.GetInt("DailyKac") + 1);
                        Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                        PlayerPrefs.SetInt("DailyDay", Day);
                        PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
                    } else {
                        PlayerPrefs.SetInt("DailyKac", 1);
                        Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                        PlayerPrefs.SetInt("DailyDay", Day);
                        PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 1) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 1);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 1);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 2) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 750);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 2);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 2);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 3) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 3);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 3);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 4) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1500);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 4);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 4);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 5);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 5) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 5);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 5);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 6) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 3000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
                    }
                    if (PlayerPrefs.GetInt("DailyKac") == 7) {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5000);
                        PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                        PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                        PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 20);
                        PlayerPrefs.SetInt("Kristal", PlayerPrefs.GetInt("Kristal") + 1);
                    }
                    Panel.gameObject.SetActive(true);

                }

            }


        } else if (PlayerPrefs.GetInt("DailyDay") + 1 == Day && kacinciAydayiz == PlayerPrefs.GetInt("DailyMonth")) {
            // The streak continues here. For example, stored day 14 and today 15 in the same month
            // index move DailyKac from 3 to 4 and pay the day-4 tier.
            if (PlayerPrefs.GetInt("DailyKac") < 7) {
                PlayerPrefs.SetInt("DailyKac", PlayerPrefs.GetInt("DailyKac") + 1);
                Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                PlayerPrefs.SetInt("DailyDay", Day);
                PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
            } else {
                PlayerPrefs.SetInt("DailyKac", 1);
                Debug.Log(PlayerPrefs.GetInt("DailyKac").ToString() + ". gun odulunu aldin");
                PlayerPrefs.SetInt("DailyDay", Day);
                PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 1) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 1);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 1);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 2) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 750);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 2);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 2);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 3) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 3);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 3);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 4) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1500);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 4);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 4);
                PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 5);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 5) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2000);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 5);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 5);
                PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 6) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 3000);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 10);
            }
            if (PlayerPrefs.GetInt("DailyKac") == 7) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5000);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 10);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 10);
                PlayerPrefs.SetInt("OyunHakki", PlayerPrefs.GetInt("OyunHakki") + 20);
                PlayerPrefs.SetInt("Kristal", PlayerPrefs.GetInt("Kristal") + 1);
            }
            Panel.gameObject.SetActive(true);
        } else if (PlayerPrefs.GetInt("DailyDay") != Day || PlayerPrefs.GetInt("DailyMonth") != kacinciAydayiz) {
            // Any other new date, such as after a skipped day, restarts the streak at 1 and pays
            // only the day-1 tier. The DailyKac == 1 test below is always true after this line.
            PlayerPrefs.SetInt("DailyKac", 1);
            PlayerPrefs.SetInt("DailyDay", Day);
            PlayerPrefs.SetInt("DailyMonth", kacinciAydayiz);
            if (PlayerPrefs.GetInt("DailyKac") == 1) {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
                PlayerPrefs.SetInt("Nitro", PlayerPrefs.GetInt("Nitro") + 1);
                PlayerPrefs.SetInt("Slow", PlayerPrefs.GetInt("Slow") + 1);
                Panel.gameObject.SetActive(true);
            }
        }

        // Leaves the first DailyKac entries hidden with Yesil text and every later entry shown
        // with BlackColor text. The inner loop redoes the tail on each pass, so the last pass
        // decides it. With DailyKac 3 and seven entries, entries 0 to 2 are hidden and 3 to 6 are
        // shown. GunkuHediyelerText needs at least as many items as GunkuHediyeler.
        for (int a = 0; a < PlayerPrefs.GetInt("DailyKac"); a++) {
            GunkuHediyeler[a].gameObject.SetActive(false);
            GunkuHediyelerText[a].color = Yesil;

            for (int b = a + 1; b < GunkuHediyeler.Length; b++) {
                GunkuHediyeler[b].gameObject.SetActive(true);
                GunkuHediyelerText[b].color = BlackColor;
            }
        }

    }

    public void Start() {
        // The coroutine is started by its name, so renaming getTime breaks this only at run time.
        // It runs once per Start.
        StartCoroutine("getTime");
    }

    /// <summary>
    /// Returns the trimmed date text saved by getTime. It stays null until that parsing succeeds,
    /// so in test mode it is always null.
    /// </summary>
    public string getCurrentDateNow() {
        return _currentDate;
    }

    public string getCurrentTimeNow() {
        return _currentTime;
    }
}
