/*
 * Gathers UI button handlers: screenshot capture and sharing through NativeShare, scene restarts
 * that count themselves in PlayerPrefs and log an analytics event, an info panel toggle, and a
 * Start check that shows WatchVideoButton after a restart. Captures are stored under
 * Application.persistentDataPath. Sharing polls for the file because the capture call writes it
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;
using UnityEngine.Analytics;

public class Test : MonoBehaviour {
	public Texture2D raw;
	public string ScreenshotName = "screenshot.png";
	
public void ShareScreenshotWithText(string text)
{
    // The old file is deleted first, so the polling coroutine waits for the new capture and does
    // not share the previous one.
    string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
    if (File.Exists(screenShotPath)) File.Delete(screenShotPath);
    ScreenCapture.CaptureScreenshot(ScreenshotName);
    StartCoroutine(delayedShare(screenShotPath, text));
}
public void Share(string text)
{
    string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
    // The text argument is replaced by a fixed message, and no capture is taken. Whatever file
    // exists at screenShotPath is shared.
    text = "MX Offroad Motocross #newgame #googleplay #motocross #offroad #motoracing #game #bestgame #ios #gaming # mxoffroad #gamelife # applestore #ktm #playinggames #kavasaki #mobilegame";
    StartCoroutine(delayedShare(screenShotPath, text));
}
public void ShareScreenshot(string text)
{
    string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
    if (File.Exists(screenShotPath)) File.Delete(screenShotPath);
    ScreenCapture.CaptureScreenshot(ScreenshotName);
}
IEnumerator delayedShare(string screenShotPath, string text)
{
    // Checks every 0.05 s and ends only when the file appears.
    while (!File.Exists(screenShotPath))
    {
        yield return new WaitForSeconds(.05f);
    }
    NativeShare.Share(text, screenShotPath, string.Empty, string.Empty, "image/png", true, string.Empty);
}
	float width 
	{ 
		get 
		{
			return Screen.width; 
		}
	}
	float height
	{ 
		get 
		{
			return Screen.height; 
		}
	}

	public void Screenshot()
	{
		StartCoroutine (GetScreenshot ());
	}

	public IEnumerator GetScreenshot()
	{
		// Waiting for the end of the frame lets rendering finish before ReadPixels copies the
		// whole screen into a new texture, which is kept in raw.
		yield return new WaitForEndOfFrame ();
		Texture2D screenshot = new Texture2D ((int)width, (int)height, TextureFormat.ARGB32, false);
		screenshot.ReadPixels (new Rect (0, 0, width, height), 0,0, false);
		screenshot.Apply ();
		raw = screenshot;
	}
	void Save_Screenshot(Texture2D screenshot)
	{
		
		
		//Save picture and share
		string screenShotPath = Application.persistentDataPath + "/" + DateTime.Now.ToString("dd-MM-yyyy_HH:mm:ss") + "_" + ScreenshotName;
		// Each save gets a time-stamped name. The PNG is written synchronously, so the share
		// coroutine finds the file on its first check.
		File.WriteAllBytes(screenShotPath, screenshot.EncodeToPNG());
		StartCoroutine(DelayedShare_Image(screenShotPath));
	}
	/// <summary>
	/// Deletes every .png in the top level of persistentDataPath, both the fixed-name capture and
	/// the time-stamped saves.
	/// </summary>
	public void Clear_SavedScreenShots()
	{
		//Get persistent Data Path location
		string screenShotPath = Application.persistentDataPath;
		
		DirectoryInfo di = new DirectoryInfo(screenShotPath);
		
		//Search for certain type of file in the directory
		FileInfo[] fileInfos = di.GetFiles("*.png");
		
		//delete the found files
		foreach (FileInfo fi in fileInfos)
		{
			File.Delete(fi.FullName);
		}
	}
	IEnumerator DelayedShare_Image(string screenShotPath)
	{
		
		while (!File.Exists(screenShotPath))
		{
			yield return new WaitForSeconds(.05f);
		}
		
		NativeShare_Image(screenShotPath);
	}

	void NativeShare_Image(string screenShotPath)
	{
		string shareMessage = string.Empty;
		string shareSubject = string.Empty;
		string shareUrl = string.Empty;
		
		string shareTitle = "Select sharing app";
		shareSubject = "Test subject.";
		shareMessage = "Test text";
		
		
		NativeShare.Share(shareMessage, screenShotPath,shareUrl,shareSubject,"image/png",true, shareTitle);
	}


	public void Restart()
	{

		Analytics.CustomEvent("Restart");
		// Counts restarts in RestartSayisi, which Start uses to decide on WatchVideoButton, then
		// reloads scene 0.
		PlayerPrefs.SetInt("RestartSayisi",PlayerPrefs.GetInt("RestartSayisi")+1);
		Application.LoadLevel(0);
	}
	public void RestartSon()
	{

		// Moves nextMission back by one, never below 0, before the same restart steps.
		PlayerPrefs.SetInt("nextMission",Mathf.Max(0,PlayerPrefs.GetInt("nextMission")-1));
		Analytics.CustomEvent("Restart");
		PlayerPrefs.SetInt("RestartSayisi",PlayerPrefs.GetInt("RestartSayisi")+1);
		Application.LoadLevel(0);
	}
	public Transform Info;
	public void InfoAc()
	{
		Info.gameObject.SetActive(true);
		// The panel is shown together with child 2 of the main camera.
		Camera.main.transform.GetChild(2).gameObject.SetActive(true);
	}
	public void Infokapat()
	{
		Camera.main.transform.GetChild(2).gameObject.SetActive(false);

		Info.gameObject.SetActive(false);
	}
	public Transform WatchVideoButton;
	void Start () {
		// Time.time is 0 only on the first scene load of a run, so the counter resets there. On
		// later reloads, the video button appears if at least one restart was counted and
		// nextMission is not 19.
		if (Time.time==0)
		{
			PlayerPrefs.SetInt("RestartSayisi",0);
		}
		else if(PlayerPrefs.GetInt("RestartSayisi")>0&&PlayerPrefs.GetInt("nextMission")!=19)
		{
			WatchVideoButton.gameObject.SetActive(true);
		}
	}
}
