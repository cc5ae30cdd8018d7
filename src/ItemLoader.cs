/*
 * Chooses a language code, stores it in PlayerPrefs under "dil", and fills a set of UI Text labels
 * with the strings of the matching entry returned by ItemContainer.Load. On the first run, when
 * the "ilkkez" flag is not yet set, Start derives the code from the device language. On every run
 * it then reads the stored code, shows the matching lanImage sprite on this object's Image and
 * copies the strings of the entry whose name fits the code. CycleLanguage steps to the next code,
 * fills the labels the same way, then saves the code and swaps the sprite. The field diller
 * carries the current code from one method to the other.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

/// <summary>
/// Both Start and CycleLanguage call GetComponent&lt;Image&gt;() and set its sprite, so this
/// component needs an Image on the same GameObject. When a matching entry is found, every label
/// assigned in a branch is written with no null check, so those Text fields must be assigned in the
/// Inspector.
/// </summary>
public class ItemLoader : MonoBehaviour {
    
    /// <summary>
    /// Passed unchanged to every ItemContainer.Load call. Each branch loads again from it rather
    /// than keeping a container between calls.
    /// </summary>
    public const string path = "items";

    /// <summary>
    /// Holds the current language code, which is 1 or 3 to 10 after Start's first-run mapping and
    /// after a CycleLanguage call from a code of 0 to 10. The same value selects the branch and
    /// indexes lanImage.
    /// </summary>
    public int diller;

    /// <summary>
    /// Each Text below is given the string of the same name from the matched entry. The assignments
    /// are independent of one another, so their order inside a branch has no effect.
    /// </summary>
    public Text Play;
    public Text Market;
    public Text Leaderboards;
    public Text NoAds;
    public Text Range;
    public Text Tips;
    public Text Backround1;
    public Text Backround2;
    public Text Backround3;
    public Text Backround4;
    public Text Backround5;
    public Text Backround6;
    public Text Backround7;
    public Text Tips1;
    public Text Tips2;
    public Text Tips3;
    public Text Tips4;
    public Text Tips5;
    public Text YuklensinMi;
    public Text Back;

    /// <summary>
    /// These four are filled like the labels above, each from the entry field of the same name,
    /// though the branches write them in a different order than they are declared.
    /// </summary>
    public Text Payment;
    public Text Target;
    public Text Success;
    public Text Missions;
    
    

    /// <summary>
    /// Indexed directly by the language code, so it needs an entry at every index up to 10. Index 0
    /// is never produced by Start's mapping or by CycleLanguage.
    /// </summary>
    public Sprite[] lanImage;

    /// <summary>
    /// Tutorialilk, Tutorialilkyule, Tip and Rate are written last in each branch, still from the
    /// entry fields of the same names.
    /// </summary>
    public Text Tutorialilk;
    public Text Tutorialilkyule;
    public Text Tip;
    public Text Rate;
    /// <summary>
    /// Set to true by each CycleLanguage call and never set back to false in this class.
    /// </summary>
    public bool menu;

    public Transform Panel;


   
	void Update ()
    {

	}

    /// <summary>
    /// Start must run before CycleLanguage so that diller holds the stored code. Otherwise diller
    /// is still 0 and the first cycle lands on 1.
    /// </summary>
    public void Start () {
		
        // PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only until "ilkkez"
        // is set below. After that, a saved language choice is never overwritten by the device
        // language.
        if (PlayerPrefs.GetInt("ilkkez")==0)
        {
            // Maps the device language to a code: Turkish 1, English 3, French 4, German 5, Arabic
            // 6, Spanish 7, ChineseSimplified 8, Portuguese 9 and Russian 10. Every other
            // SystemLanguage value, ChineseTraditional included, falls to the else and gets 3. No
            // device language yields 2.
            if (Application.systemLanguage == SystemLanguage.Turkish)
                PlayerPrefs.SetInt("dil", 1);
            else if (Application.systemLanguage == SystemLanguage.English)
                PlayerPrefs.SetInt("dil", 3);
            else if (Application.systemLanguage == SystemLanguage.French)
                PlayerPrefs.SetInt("dil", 4);
            else if (Application.systemLanguage == SystemLanguage.German)
                PlayerPrefs.SetInt("dil", 5);
            else if (Application.systemLanguage == SystemLanguage.Arabic)
                PlayerPrefs.SetInt("dil", 6);
            else if (Application.systemLanguage == SystemLanguage.Spanish)
                PlayerPrefs.SetInt("dil", 7);
            else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
                PlayerPrefs.SetInt("dil", 8);
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
                PlayerPrefs.SetInt("dil", 9);
            else if (Application.systemLanguage == SystemLanguage.Russian)
                PlayerPrefs.SetInt("dil", 10);
            else
                PlayerPrefs.SetInt("dil", 3);


            // Written after the code, so from the next launch on the detection is skipped and
            // whatever code CycleLanguage has saved is kept.
            PlayerPrefs.SetInt("ilkkez", 1);
        }


        
        // Read back from PlayerPrefs instead of taken from the branch above, so the first run and
        // later runs follow the same path from here.
        diller = PlayerPrefs.GetInt("dil");
        // The sprite is set before any label is filled. If the stored code lies outside lanImage's
        // bounds, the index throws here and every label keeps its Inspector text.
        GetComponent<Image>().sprite = lanImage[diller];


        // Each branch looks up one entry name: codes 1 and 2 use "TR", 3 "English", 4 "French", 5
        // "German", 6 "Arabic", 7 "Spanish", 8 "Chinese", 9 "Porteguese" and 10 "Russian". A code
        // outside 1 to 10 matches no branch and leaves the labels as they are.
        if (diller == 1)
        {
            // Only one branch runs per call, so Start calls Load exactly once. Nothing keeps the
            // container after Start returns.
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            // The loop does not stop at the first match. If several entries share the name, the
            // last one's strings stay on the labels; if none matches, the labels keep their
            // current text.
            foreach (Item i in ic.items)
            {
                // The string == operator compares exactly and case-sensitively, so the entry's
                // name must be exactly "TR".
                if (i.name =="TR")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }

            }
        }
        else if(diller == 2)
        {
            // Codes 1 and 2 therefore show identical text, and only the sprite differs:
            // lanImage[2] here, lanImage[1] for code 1.
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "TR")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else  if(diller==3)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                // Matches only an entry named exactly "English". For this code the sprite shown is
                // lanImage[3].
                if(i.name=="English")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if(diller == 4)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "French")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if(diller == 5)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "German")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 6)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Arabic")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if(diller ==7)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Spanish")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 8)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Chinese")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 9)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                // The entry name is spelled "Porteguese" here and in CycleLanguage, so the data
                // must use the same spelling for this code to match.
                if (i.name == "Porteguese")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 10)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Russian")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }


	}


    /// <summary>
    /// Advances diller to the next code, fills the labels for it, then persists the code and swaps
    /// the sprite. Because it starts from the field and not from PlayerPrefs, it depends on Start
    /// having loaded the stored code first.
    /// </summary>
    public void CycleLanguage()
    {
        menu = true;
        


        // Only exactly 10 wraps to 1; any other value is incremented, so 5 becomes 6 and 0 becomes
        // 1. A value above 10 keeps growing and then matches no branch below.
        if (diller == 10)
        {
            diller = 1;
        }
        else
        {
            diller++;
        }
        

        // Skips code 2: from 1 the step gives 2 and this check bumps it to 3, so repeated calls
        // run 1, 3, 4, … 10, 1. A 1 reached by wrapping is left alone.
        if (diller == 2)
        {
            diller++;
        }



        // Uses the same code-to-name table as Start. The labels are filled before the code is
        // saved, so if Load throws, the previously stored code stays in PlayerPrefs and the sprite
        // is not changed.
        if (diller == 1)
        {
            // Loaded again on every call, so each call copies whatever the entries contain at that
            // time.
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "TR")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }

            }
        }
        else if (diller == 2)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "TR")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 3)
        {
            // This is also the code that first-run detection stores for unlisted device languages.
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "English")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 4)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "French")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 5)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "German")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 6)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Arabic")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 7)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Spanish")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 8)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Chinese")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 9)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Porteguese")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }
        else if (diller == 10)
        {
            ItemContainer ic = ItemContainer.Load(ItemLoader.path);
            foreach (Item i in ic.items)
            {
                if (i.name == "Russian")
                {
                    Play.text = i.Play;
                    Market.text = i.Market;
                    Leaderboards.text = i.Leaderboards;
                    NoAds.text = i.NoAds;
                    Range.text = i.Range;
                    Tips.text = i.Tips;
                    Backround1.text = i.Backround1;
                    Backround2.text = i.Backround2;
                    Backround3.text = i.Backround3;
                    Backround4.text = i.Backround4;
                    Backround5.text = i.Backround5;
                    Backround6.text = i.Backround6;
                    Tips1.text = i.Tips1;
                    Tips2.text = i.Tips2;
                    Tips3.text = i.Tips3;
                    YuklensinMi.text = i.YuklensinMi;
                    Back.text = i.Back;
                    Target.text = i.Target;
                    Payment.text = i.Payment;
                    Missions.text = i.Missions;
                    Success.text = i.Success;
                    Tips4.text = i.Tips4;
                    Tips5.text = i.Tips5;
                    Tutorialilk.text = i.Tutorialilk;
                    Tutorialilkyule.text = i.Tutorialilkyule;
                    Tip.text = i.Tip;
                    Rate.text = i.Rate;
                }
            }
        }



        // Saved only after the labels are updated. On the next launch Start reads this code back,
        // and because "ilkkez" is already set, it does not detect the device language again.
        PlayerPrefs.SetInt("dil", diller);
        // The sprite follows the new code, so lanImage needs an entry at index 1 and at each index
        // from 3 to 10, all reachable from here.
        GetComponent<Image>().sprite = lanImage[diller];

    }



   

}
