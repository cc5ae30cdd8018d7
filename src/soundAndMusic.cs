/*
 * Applies and toggles two saved audio settings, where 0 in the "sound" or "music" key (also the
 * value when unset) means on. Sound switches the global AudioListener volume between 1 and 0, and
 * Music plays or pauses this object's AudioSource. Each button image turns white when on and grey
 * when off.
 */
using UnityEngine;
using UnityEngine.UI;
public class soundAndMusic : MonoBehaviour {
	public Transform Soundd;
	public Transform Musicc;
	void Start () {

		if (PlayerPrefs.GetInt("sound")==0)
		{
		AudioListener.volume=1;
		Soundd.GetComponent<Image>().color = Color.white;
		}
		else
		{
			AudioListener.volume=0;
		Soundd.GetComponent<Image>().color = Color.grey;
		}
		if (PlayerPrefs.GetInt("music")==0)
		{
		GetComponent<AudioSource>().Play();
		Musicc.GetComponent<Image>().color = Color.white;
		}
		else
		{
		GetComponent<AudioSource>().Pause();
		Musicc.GetComponent<Image>().color = Color.grey;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void Sound()
	{
		// Each toggle saves the flipped value, so Start restores the same state on the next load.
		if (PlayerPrefs.GetInt("sound")==0)
		{
			PlayerPrefs.SetInt("sound",1);
			AudioListener.volume=0;
		Soundd.GetComponent<Image>().color = Color.grey;
		}
		else
		{
			PlayerPrefs.SetInt("sound",0);
			AudioListener.volume=1;
		Soundd.GetComponent<Image>().color = Color.white;
		}
	}
	public void Music()
	{
		if (PlayerPrefs.GetInt("music")==0)
		{
			PlayerPrefs.SetInt("music",1);
		GetComponent<AudioSource>().Pause();
		Musicc.GetComponent<Image>().color = Color.grey;
		}
		else
		{
			PlayerPrefs.SetInt("music",0);
		GetComponent<AudioSource>().Play();
		Musicc.GetComponent<Image>().color = Color.white;
		}
		
	}
}
