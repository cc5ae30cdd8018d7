/*
 * Runs a physics mission in three roles chosen by the scene hierarchy. The root object (no parent)
 * enables the child whose index is the stored nextMission. A mission object with kontrol set
 * watches its own children, which are piece objects that record their start position. Each frame
 * the mission object scores from the Yapiskan and Normal prefs, counts how many pieces have moved
 * away, and updates a progress bar. Once more than 70% have moved for over 2 seconds, it takes a
 * screenshot, reports the score, and two seconds later shows the result panel with stars.
 * NextMissionsAc then reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission1 : MonoBehaviour
{
    public Vector3 StartPos;
    public bool kontrol;
    public Text te , Target;
    public Transform targetStart;
    public Transform tutorialControll;
    public reklamlar rek;
    public int devrilen, NextMission;
    public float Timmer;
    public Transform Bitis;
    public string[] Lead;
    int level;
    public int ucYildiz, ikiYildiz, birYildiz, Toplam;
    public Transform Star;
    public Text MissionText;
    bool once = true;
    public MainMenu man;
    public int toplam, star;
    public reklamlar rekk;
    void Start()
    {
        // Every instance records where it spawned; the mission object compares each piece against
        // this value to decide whether it has moved.
        StartPos = transform.position;
        if (transform.parent == null)
        {
            NextMission = PlayerPrefs.GetInt("nextMission");
            // Child index must equal the mission number, so mission 0 is the first child.
            transform.GetChild(NextMission).gameObject.SetActive(true);
            rek.intersitial();
            // The tutorial shows while the tutorial pref is below 3, and it always shows for
            // mission 10.
            if (PlayerPrefs.GetInt("tutorial") < 3)
            {
                tutorialControll.gameObject.SetActive(true);
            }
            if (NextMission == 10)
            {
                tutorialControll.gameObject.SetActive(true);
            }
        }
        else
        {
            if (kontrol)
            {


                // Enables the progress panel, which is the first child of Bitis's parent, and
                // shows the three-star threshold as the first target.
                Bitis.transform.parent.GetChild(0).gameObject.SetActive(true);
                Target.text = ucYildiz.ToString();
            }
        }

    }
    void Update()
    {
        if (kontrol)
        {
            // Score from two counters, e.g. Yapiskan 1 and Normal 2 give 350 + 200 = 550.
            Toplam = PlayerPrefs.GetInt("Yapiskan") * 350 + PlayerPrefs.GetInt("Normal") * 100;
            // Thresholds are checked in sequence, each inside the one before. With ucYildiz 500,
            // ikiYildiz 1000, birYildiz 1500 and Toplam 550, only child 3's CoinMover starts and
            // Target shows 1000.
            if (Toplam > ucYildiz)
            {
                targetStart.GetChild(3).GetComponent<CoinMover>().enabled = true;
                if (Toplam > ikiYildiz)
                {
                    targetStart.GetChild(2).GetComponent<CoinMover>().enabled = true;
                    if (Toplam > birYildiz)
                    {
                        targetStart.GetChild(1).GetComponent<CoinMover>().enabled = true;
                    }
                    else
                    {
                        Target.text = birYildiz.ToString();
                    }
                }
                else
                {
                    Target.text = ikiYildiz.ToString();
                }
            }

            // Recounted from zero each frame. A piece counts when it is more than 0.5 units from
            // its StartPos, so a piece that slides back is counted again as unmoved.
            devrilen = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                if (Vector3.Distance(transform.GetChild(i).position, transform.GetChild(i).GetComponent<mission1>().StartPos) > .5f)
                {
                    devrilen++;
                    transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.green;
                }
                else
                {
                    transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
                }
            }
            if (kontrol)
            {
                // With 7 of 10 moved, the label reads "%70" and the bar width is 0.7 of the
                // panel's width.
                Bitis.transform.parent.GetChild(0).GetChild(1).GetComponent<Text>().text = "%" + ((int)(((float)devrilen / transform.childCount) * 100)).ToString();
                Bitis.transform.parent.GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta =
                    new Vector2(Bitis.transform.parent.GetChild(0).GetComponent<RectTransform>().sizeDelta.x * (devrilen / (float)transform.childCount), 100);
            }
            // The share must be strictly above 70%: for 10 pieces that takes 8. Falling back to
            // 70% or less resets the timer, so the 2 seconds must be unbroken.
            if (devrilen > transform.childCount * .7f)
            {
                Bitis.transform.parent.GetChild(0).GetChild(1).GetComponent<Text>().color = Color.green;
                Timmer += Time.deltaTime;

            }
            else
            {
                Bitis.transform.parent.GetChild(0).GetChild(1).GetComponent<Text>().color = Color.red;

                Timmer = 0;
            }

            // once makes the finish sequence run a single time per object, even though the
            // condition stays true on later frames.
            if (Timmer > 2 && once)
            {
                once = false;
                GetComponent<AudioSource>().Play();
                Invoke("cek", 0);
                Invoke("bitis", 2);

            }
        }
    }

    public void cek()
    {
        // Both calls go to the Test component on the scene root; bitis later reads its raw
        // texture.
        transform.root.GetComponent<Test>().ShareScreenshot("screenshot.png");
        transform.root.GetComponent<Test>().Screenshot();
        try
        {
            // The long literal keeps the product in long arithmetic. The leaderboard id is picked
            // from Lead by mission number, and the callback opens the leaderboard UI whether or
            // not the report succeeded. Any exception is swallowed.
            Social.ReportScore(PlayerPrefs.GetInt("Yapiskan") * 350L + PlayerPrefs.GetInt("Normal") * 100
                    , Lead[PlayerPrefs.GetInt("nextMission")], (bool success) =>
                    {
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(Lead[PlayerPrefs.GetInt("nextMission")]);

                    });
        }
        catch (System.Exception)
        {


        }
    }
    void bitis()
    {
        level = PlayerPrefs.GetInt("nextMission");

        MissionText.text = "Missions " + (level + 1).ToString();
        Toplam = PlayerPrefs.GetInt("Yapiskan") * 350 + PlayerPrefs.GetInt("Normal") * 100;
        // A score at or under a threshold earns its stars, checked from three down. With
        // thresholds 500/1000/1500, a score of 550 gets 2 stars. A score above all three earns
        // none and leaves the saved value alone.
        if (ucYildiz >= Toplam)
        {
            // The saved star count only rises, so a replay keeps the best result.
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 3)
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 3);
            for (int i = 0; i < 3; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        else if (ikiYildiz >= Toplam)
        {
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 2)
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 2);
            for (int i = 0; i < 2; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        else if (birYildiz >= Toplam)
        {
            if (PlayerPrefs.GetInt("levelstar" + level.ToString()) < 1)
                PlayerPrefs.SetInt("levelstar" + level.ToString(), 1);
            for (int i = 0; i < 1; i++)
            {
                Star.GetChild(i).gameObject.SetActive(true);
            }
        }
        CancelInvoke("bitis"); Bitis.gameObject.SetActive(true);
        // The whole screen area of the captured texture becomes the result image; pivot (1,1) is
        // its top-right corner.
        Bitis.GetChild(3).GetComponent<Image>().sprite = Sprite.Create(transform.root.GetComponent<Test>().raw, new Rect(0, 0, Screen.width, Screen.height), Vector2.one);
        transform.root.GetComponent<mission1>().NextMission = NextMission;
        // Writes this object's NextMission to the root and to prefs, so after the reload the
        // root's Start opens that mission.
        PlayerPrefs.SetInt("nextMission", NextMission);
        Camera.main.transform.GetChild(2).gameObject.SetActive(true);
    }
    public void NextMissionsAc()
    {

        level = PlayerPrefs.GetInt("nextMission");
        toplam = 0;
        rekk.video();
        // Mission 10 needs more than 20 of the 30 possible stars from missions 0–9 to continue;
        // otherwise it calls man.Exit.
        if (level == 10)
        {
            for (int i = 0; i < 10; i++)
            {
                star = PlayerPrefs.GetInt("levelstar" + i.ToString());
                toplam += star;
            }
            if (toplam > 20)
            {
                PlayerPrefs.SetInt("RestartSayisi", 1);

                Bitis.gameObject.SetActive(false);
                Application.LoadLevel(0);
            }
            else
            {
                man.Exit();
            }
        }
        else
        {
            PlayerPrefs.SetInt("RestartSayisi", 1);

            Bitis.gameObject.SetActive(false);
            Application.LoadLevel(0);
        }




    }
}
