using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class splashLogic : MonoBehaviour {

	private float fadeSpeed;
	private float currentFade;
	
	public string levelName;
	

	IEnumerator Start () {
		//first allow for image to be shown
		yield return new WaitForSeconds(4);
		// start image fade in
		currentFade = 0;
		// With the 0.5 alpha cap, fading in at 0.05 per second reaches full in 10 s.
		fadeSpeed = 0.05f;
		yield return new WaitForSeconds(10);
		// start image fade out
		currentFade = 1;
		// Fading out from 0.5 at 0.15 per second takes about 3.3 s, which finishes before the 6 s
		// load.
		fadeSpeed = -0.15f;
		// fade down, then load level
		yield return new WaitForSeconds(6);
		Application.LoadLevel(levelName);
	}
	
	void Update () {
		// allow user to skip by pressing space
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// Space skips the splash at any point.
			Application.LoadLevel(levelName);
		}
		currentFade = Mathf.Clamp(currentFade + fadeSpeed * Time.deltaTime, 0.0f,0.5f);
		Color fadeColor = guiTexture.color;
		fadeColor.a = currentFade;
		guiTexture.color = fadeColor;
	}
	
	
}
