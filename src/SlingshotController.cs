/*
 * Handles stone choice, range upgrades and aim rotation for the slingshot. Button handlers switch
 * which of two stones is active or set the rotation flags. Update enlarges the active stone's
 * button and turns child 0 while a flag is held. Clickk reads its cekme and birakma clips through
 * the root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlingshotController : MonoBehaviour {

	public int ShotCount;
	public Transform YapiskanTas;
	public Transform NormalTas;
	public Transform YapiskanTasButton;
	public Transform NormalTasButton;
	public bool rotatingRight;
	public bool rotatingLeft;
	public AudioClip cekme;
	public AudioClip birakma;
	public Transform MenzilPanel;
	public void YapiskanSec()
	{
		YapiskanTas.gameObject.SetActive(true);
		NormalTas.gameObject.SetActive(false);
	}
	public void NormalSec()
	{
		YapiskanTas.gameObject.SetActive(false);
		NormalTas.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		// The active button is 1.25 times the idle size (167.5×210 against 134×168).
		if (YapiskanTas.gameObject.activeSelf)
		{
			YapiskanTasButton.GetComponent<RectTransform>().sizeDelta=new Vector2(167.5f,210);
		}
		else
		{
			YapiskanTasButton.GetComponent<RectTransform>().sizeDelta=new Vector2(134,168);
		}
		if (NormalTas.gameObject.activeSelf)
		{
			NormalTasButton.GetComponent<RectTransform>().sizeDelta=new Vector2(167.5f,210);
		}
		else
		{
			NormalTasButton.GetComponent<RectTransform>().sizeDelta=new Vector2(134,168);
		}
		// Right wins if both flags are set. Either one turns child 0 at 50 degrees per second,
		// with right decreasing z.
		if(rotatingRight)
		{
			transform.GetChild(0).eulerAngles = new Vector3(transform.GetChild(0).eulerAngles.x,transform.GetChild(0).eulerAngles.y,transform.GetChild(0).eulerAngles.z - Time.deltaTime*50);
		}
		else if (rotatingLeft)
		{
			transform.GetChild(0).eulerAngles = new Vector3(transform.GetChild(0).eulerAngles.x,transform.GetChild(0).eulerAngles.y,transform.GetChild(0).eulerAngles.z +Time.deltaTime*50);
		}

	}

	float menziltime;

	public void MenzilArtir()
	{
		if (this.gameObject.activeSelf)
		{
			// Each step adds 4 trajectory points. At 1/16 per point, that matches the 0.25 added
			// to the shown time. The label uses the same formula as Clickk.Start.
			transform.GetChild(0).GetComponent<Clickk>().menzil+=4;
			PlayerPrefs.SetInt("Menzil",PlayerPrefs.GetInt("Menzil")+1);
			menziltime = (PlayerPrefs.GetInt("Menzil")*0.25f+1);
			MenzilPanel.GetChild(0).GetComponent<Text>().text = ((int)menziltime).ToString() + "." +
			(PlayerPrefs.GetInt("Menzil")%4)*25 + "seconds";
		}
		
	}
	public void sagDown()
	{
		rotatingRight=true;
	}
	public void sagUp()
	{
		rotatingRight=false;
	}
	public void solDown()
	{
		rotatingLeft=true;
	}
	public void solUp()
	{
		rotatingLeft=false;
	}
}
