/*
 * Wraps Heyzap interstitial, video and incentivized ads on an object that survives scene loads.
 * Interstitial and video share the LastAdsTime and reklamsayisi prefs, so any two of them shown at
 * most 60 seconds apart are blocked after the first ad ever. The NoAds and Tips prefs, which
 * Purchaser sets to 1, stop the normal ads and skip the incentivized ad before a tip.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
public class reklamlar : MonoBehaviour {
	public Sprite[] Tipsler;
	public Image TipsPanel;
	void Start () {
		DontDestroyOnLoad (gameObject);
		// Time.time starts again at zero each run, so a LastAdsTime saved in an earlier run would
		// make the gap negative and block ads; clearing it here prevents that.
		if (Time.time == 0) {
			PlayerPrefs.SetFloat ("LastAdsTime", 0);
		}
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		if (PlayerPrefs.GetInt ("Tips") == 0) {
		HZIncentivizedAd.Fetch();
		}
		if (PlayerPrefs.GetInt ("NoAds") == 0) {
			HZInterstitialAd.Fetch();

			HZVideoAd.Fetch();

		}
    }

  public void intersitial()
    {
		if (PlayerPrefs.GetInt ("NoAds") == 0) {
			if (HZInterstitialAd.IsAvailable()) {

				// For example, last ad at 30 s and now 80 s gives 50, which blocks the ad unless
				// no ad was ever counted.
				if(Time.time - PlayerPrefs.GetFloat ("LastAdsTime") > 60 || PlayerPrefs.GetInt("reklamsayisi")==0)
				{
					
					HZInterstitialAd.Show();
					PlayerPrefs.SetFloat ("LastAdsTime", Time.time);
					HZInterstitialAd.Fetch();
					PlayerPrefs.SetInt ("reklamsayisi", PlayerPrefs.GetInt ("reklamsayisi") + 1);
				}
			} else {
			
				HZInterstitialAd.Fetch();
			}
		}
		

    }
    public void video()
    {
		if (PlayerPrefs.GetInt ("NoAds") == 0) {
			if (HZVideoAd.IsAvailable()) {
				// Unlike intersitial, this records the time before Show; both paths feed the same
				// gap.
				if(Time.time - PlayerPrefs.GetFloat ("LastAdsTime") > 60 || PlayerPrefs.GetInt("reklamsayisi")==0)
				{
					PlayerPrefs.SetFloat ("LastAdsTime", Time.time);
					HZVideoAd.Show();
					HZVideoAd.Fetch();
					PlayerPrefs.SetInt ("reklamsayisi", PlayerPrefs.GetInt ("reklamsayisi") + 1);
				}
			} else {
			
				HZVideoAd.Fetch();
			}
		}


    }
    void Update()
    {

    }
	public void Test(){

	}
    public void RewardedVideo()
    {
		if (PlayerPrefs.GetInt ("Tips") == 0) {
			if (HZIncentivizedAd.IsAvailable()) {
				HZIncentivizedAd.Show();

		
				HZIncentivizedAd.Fetch();
			} else {
				HZIncentivizedAd.Fetch();
			}

			// The listener is registered after Show. On a completed view it shows the tip sprite
			// indexed by the current mission, the same as the paid path below.
			HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag){
				if (adState.Equals("incentivized_result_complete")) {
				
					TipsPanel.gameObject.SetActive (true);
					TipsPanel.transform.GetChild(0).GetComponent<Image>().sprite = Tipsler [PlayerPrefs.GetInt ("nextMission")];
				}
			};
			HZIncentivizedAd.SetDisplayListener(listener);
		} else {
			TipsPanel.gameObject.SetActive (true);
			TipsPanel.transform.GetChild(0).GetComponent<Image>().sprite = Tipsler [PlayerPrefs.GetInt ("nextMission")];
		}
    }
	/// <summary>
	/// Hides the tip panel opened by RewardedVideo.
	/// </summary>
	public void Kapat(){
		TipsPanel.gameObject.SetActive (false);
	}
}
