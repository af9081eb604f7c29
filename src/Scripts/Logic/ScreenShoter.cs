/*
 * Pressing F saves a screenshot at x times the screen resolution, named from the name field and
 * the current hour, minute and second. With jpg set, the PNG is reloaded, re-encoded as JPEG at
 * jpgQuality, and then deleted.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
 
public class ScreenShoter : MonoBehaviour
{
	public bool jpg;
 
	public string name = "Project";
 
	public int x = 2; // Multiply standard res (WxH) by this number.
 
	public int jpgQuality = 100;
 
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.F))
		{
			StartCoroutine(ScreenSh());
		}
	}
 
	IEnumerator ScreenSh()
	{
		string form = ".png";
 
		string imageName = name + "-" + System.DateTime.Now.Hour + "-" + System.DateTime.Now.Minute + "-" + System.DateTime.Now.Second;
		Application.CaptureScreenshot(imageName + form, x);
		// Waits through two frame ends so the capture is written before it is read back.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		if (jpg)
		{
			Texture2D img = new Texture2D(Screen.width * x, Screen.height * x, TextureFormat.RGB24, false, false);
 
			bool loaded = img.LoadImage(File.ReadAllBytes(imageName + form));
			if (!loaded)
			{
				Debug.LogError("Error");
			}
 
			img.Apply();
			byte[] bytes = img.EncodeToJPG(jpgQuality);
 
			File.Delete(imageName + form);
			File.WriteAllBytes(imageName + ".jpg", bytes);
		}
	}
}
