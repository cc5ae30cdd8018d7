/*
 * Drives a level's finish zone. While objects with a dogru component rest in its trigger, a
 * countdown runs; when it ends, the score is reported, a screenshot is shared and the results
 * panel shows the stars earned. Toplam comes from the PlayerPrefs counters Yapiskan and Normal and
 * is compared with three thresholds, both for the coin previews during play and for the stars
 * saved per level. icindekiler tracks up to five overlapping objects, and the countdown resets
 * when the last one leaves. bitiss stores the next mission index that NextMissionsAc later reads.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
public class bitis : MonoBehaviour
{
    public Text CountdownText;
    public bool birSefer = true;
    public bool once;
    public Color acik, DarkColor;
    public bool IsPulsingIn = true;
    public string[] Lead;
    public int NextMission;
    public Transform Bitis;
    int level;
    public int ThreeStarScore, TwoStarScore, OneStarScore, Toplam;
    public Transform Star;
    public Text target;
    public Transform targetStart;
    public Text MissionText;
    public MainMenu Menu;
    public reklamlar rekk;
    private void Start()
    {
        target.text = ThreeStarScore.ToString();
        // Five slots cap how many dogru objects are tracked at once, so a sixth overlapping object
        // is never recorded.
        icindekiler = new Transform[5];
    }
    private void Update()
    {
        // Worked example: 2 Yapiskan and 3 Normal give 2*350 + 3*100 = 1000.
        Toplam = PlayerPrefs.GetInt("Yapiskan") * 350 + PlayerPrefs.GetInt("Normal") * 100;
        // Each threshold that Toplam exceeds enables the CoinMover on one child of targetStart
        // (children 3, 2 and 1 for Three, Two and One). The first threshold not exceeded is
        // written to target as the next goal.
        if (Toplam > ThreeStarScore)
        {
            targetStart.GetChild(3).GetComponent<CoinMover>().enabled = true;
            if (Toplam > TwoStarScore)
            {
                targetStart.GetChild(2).GetComponent<CoinMover>().enabled = true;
                if (Toplam > OneStarScore)
                {
                    targetStart.GetChild(1).GetComponent<CoinMover>().enabled = true;
                }
                else
                {
                    target.text = OneStarScore.ToString();
                }
            }
            else
            {
                target.text = TwoStarScore.ToString();
            }
        }

        // Ping-pongs the sprite color between DarkColor and acik. LerpUnclamped with t =
        // 10*deltaTime closes about a sixth of the remaining gap per frame at 60 fps.
        if (IsPulsingIn)
        {
            GetComponent<SpriteRenderer>().color = Color.LerpUnclamped(GetComponent<SpriteRenderer>().color, DarkColor, 10 * Time.deltaTime);
            if (GetComponent<SpriteRenderer>().color == DarkColor)
            {
                IsPulsingIn = false;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.LerpUnclamped(GetComponent<SpriteRenderer>().color, acik, 10 * Time.deltaTime);
            if (GetComponent<SpriteRenderer>().color == acik)
            {
                IsPulsingIn = true;
            }
        }
        if (once)
        {
            Timme += Time.deltaTime;
        }
        // Shows the whole seconds left, so at Timme 2.5 the text is 4. From just above 6 to just
        // below 8, the int cast truncates to 0, so "Succeed" stays shown and the AudioSource is
        // enabled.
        if (Timme > 1f && Timme <= 8)
        {
            CountdownText.text = ((int)(7f - Timme)).ToString();
            if (CountdownText.text == "0")
            {
                CountdownText.color = Color.green;
                CountdownText.text = "Succeed";
                GetComponent<AudioSource>().enabled = true;
            }
            if (Timme > 7 && birSefer)
            {
                // birSefer lets this scheduling happen only once. The score is reported after 1 s
                // and the results panel opens after 3 s.
                birSefer = false;
                Invoke("SubmitScoreAndShare", 1);
                Invoke("bitiss", 3);
            }
        }
    }
    public void SubmitScoreAndShare()
    {
        transform.root.GetComponent<Test>().ShareScreenshot("screenshot.png");
        transform.root.GetComponent<Test>().Screenshot();
        CountdownText.text = string.Empty;
        try
        {
            // The 350L literal makes the score a long. The leaderboard id is picked from Lead by
            // the stored mission index, and the callback opens that leaderboard whatever success
            // is. Any exception is discarded.
            Social.ReportScore(PlayerPrefs.GetInt("Yapiskan") * 350L + PlayerPrefs.GetInt("Normal") * 100, Lead[PlayerPrefs.GetInt("nextMission")], (bool success) =>
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI(Lead[PlayerPrefs.GetInt("nextMission")]);
            });
        }
        catch
        {
        }
    }
    void bitiss()
    {
        // level has to be read here, before nextMission is overwritten at the end of this method.
        level = PlayerPrefs.GetInt("nextMission");
        Toplam = PlayerPrefs.GetInt("Yapiskan") * 350 + PlayerPrefs.GetInt("Normal") * 100;
        MissionText.text = "Missions " + (level + 1).ToString();
        // Checks run from ThreeStarScore down, so the first threshold that Toplam does not exceed
        // sets the star count. The saved levelstar value is only ever raised. If Toplam exceeds
        // all three thresholds, no star is set.
        if (ThreeStarScore >= Toplam)
        {
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 3)
            {
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 3);
            }
            for (int i = 0; i < 3; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        else if (TwoStarScore >= Toplam)
        {
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 2)
            {
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 2);
            }
            for (int i = 0; i < 2; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        else if (OneStarScore >= Toplam)
        {
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 1)
            {
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 1);
            }
            for (int i = 0; i < 1; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        CancelInvoke("bitiss");
        Bitis.gameObject.SetActive(true);
        Bitis.GetChild(3).GetComponent<Image>().sprite = Sprite.Create(transform.root.GetComponent<Test>().raw, new Rect(0, 0, Screen.width, Screen.height), new Vector2(1, 1));
        transform.root.GetComponent<mission1>().NextMission = NextMission;
        Camera.main.transform.GetChild(2).gameObject.SetActive(true);
        PlayerPrefs.SetInt("nextMission", NextMission);
    }
    public void NextMissionsAc()
    {
        // This reads the value bitiss just saved, so it is the next mission. Indices 0, 10, 20 and
        // so on exit through the menu; any other index reloads scene 0.
        level = PlayerPrefs.GetInt("nextMission");
        rekk.video();
        if (level % 10 == 0)
        {
            Menu.Exit();
        }
        else
        {
            Bitis.gameObject.SetActive(false);
            Application.LoadLevel(0);
        }
    }
    public Transform[] icindekiler;
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.GetComponent<dogru>())
        {
            once = true;
            bool tutuyor = false;
            // Adds the collider at most once: the first loop detects duplicates, and the second
            // fills the first empty slot.
            for (int i = 0; i < icindekiler.Length; i++)
            {
                if (icindekiler[i] == coll.transform)
                {
                    tutuyor = true;
                }
            }
            if (tutuyor)
            {
                return;
            }
            for (int i = 0; i < icindekiler.Length; i++)
            {
                if (icindekiler[i] == null)
                {
                    icindekiler[i] = coll.transform;
                    return;
                }
            }

        }
    }
    public float Timme;
    private void OnTriggerExit2D(Collider2D coll)
    {
        // Clears the leaving collider's slot. Only when every slot is empty are once, Timme and
        // the countdown text reset, which stops the timer.
        if (coll.GetComponent<dogru>() || once)
        {
            for (int i = 0; i < icindekiler.Length; i++)
            {
                if (icindekiler[i] != null)
                {
                    if (icindekiler[i].transform == coll.transform)
                    {
                        icindekiler[i] = null;
                    }
                }
            }
            bool yedek = false;
            for (int i = 0; i < icindekiler.Length; i++)
            {
               if(icindekiler[i] != null)
               {
                    yedek = true;
               }
            }
            if (yedek)
            {
                return;
            }
           once = false;
            Timme = 0;
            CountdownText.text = string.Empty;
        }
    }
}
