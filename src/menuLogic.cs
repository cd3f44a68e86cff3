using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the game list from imageSet and pans it with the arrow keys. gameNames and commands are
/// read by the same index, so each needs at least imageSet.Length entries.
/// </summary>
public class menuLogic : MonoBehaviour {
	
	public GameObject startPlane;
	public Texture[] imageSet;
	public string[] gameNames;
	public string[] commands;
	public GameObject menuHolder;
	public GUIText guiGameName;
	public GUIText guiCredit;
	public GUITexture guiBlack;
	public GameObject guiTitle;
	
	private GameObject[] planeSet;
	private int currentMenuItem;
	
	private float fadeSpeed;
	private float currentFade = 1;
	private bool canControl = false;
	

	IEnumerator Start () {
		
		Rect inset = guiBlack.pixelInset;
		// The extra 5 pixels make sure the black overlay covers the whole screen.
		inset.width = Screen.width + 5;
		inset.height = Screen.height + 5;
		guiBlack.pixelInset = inset;
		
		guiCredit.text = "games by Jane Doe\nmenu music by John Roe";
		
		// generate planes for each menu item
		planeSet = new GameObject[imageSet.Length];
			for(int index = 0; index < imageSet.Length; index++) {
				// Planes are stacked 1.2 units apart going down, e.g. index 3 sits 3.6 below
				// startPlane.
				planeSet[index] = (GameObject)Instantiate(startPlane,(startPlane.transform.position + new Vector3(0,-index * 1.2f, 0)),startPlane.transform.rotation);
				
				// sets each plane image and parent
				planeSet[index].renderer.material.mainTexture = imageSet[index];
				planeSet[index].transform.parent = menuHolder.transform;
			}
			
			// destroy initial plane
			Destroy(startPlane);


		// move menu to correct item		
		MoveMenuHolder();
		
		//slide in menu title
		iTween.MoveTo(guiTitle, new Hashtable { { "x", 0.5f }, { "time", 1 }, { "easetype", iTween.EaseType.linear } });

		//allow for controls after 5 seconds
		yield return new WaitForSeconds(5);
		// Once the title leaves, the overlay lightens and input turns on. The fade is stopped
		// after it has had time to reach zero.
		iTween.MoveTo(guiTitle, new Hashtable { { "x", 2 }, { "time", 1 }, { "easetype", iTween.EaseType.linear } });
		currentFade = 1;
		fadeSpeed = -0.15f;
		canControl = true;
		yield return new WaitForSeconds(4);
		fadeSpeed = 0;
		
		
	}
	
	void Update () {
		// determine and control fade (controls all fade transitions)
		if(fadeSpeed != 0) {
		// Alpha is capped at 0.5, so a currentFade of 1 starts at 0.5. At -0.15 per second it
		// reaches 0 after about 3.3 s, which fits inside the 4 s wait.
		currentFade = Mathf.Clamp(currentFade + fadeSpeed * Time.deltaTime, 0.0f,0.5f);
		Color fadeColor = guiBlack.color;
		fadeColor.a = currentFade;
		guiBlack.color = fadeColor;
		}
		
		// handle user input
		if (Input.GetKeyDown (KeyCode.DownArrow) && canControl)
		{
			// move to next menu item
			currentMenuItem++;
			// clamp index
		    currentMenuItem = Mathf.Clamp(currentMenuItem, 0, imageSet.Length -1);
	    	// move the menu
			MoveMenuHolder();
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) && canControl)
		{
			// move to previous menu item
			currentMenuItem--;
			// clamp index
	    	currentMenuItem = Mathf.Clamp(currentMenuItem, 0, imageSet.Length -1);
	    	// move the menu
			MoveMenuHolder();
		}
		// The path is built from the data folder plus "/Games/" plus the selected command.
		if (Input.GetKeyDown(KeyCode.Space) && canControl)
		{
			// launch current selected application
			Process.Start(Application.dataPath + "/Games/" + commands[currentMenuItem]);
		}
		
		// Escape is not gated by canControl, so it quits even during the intro.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// quit application / unity player
			Application.Quit();
		}
			
	}

	/// <summary>
	/// Raising the holder by index * 1.2 puts the chosen plane back at startPlane's height, e.g.
	/// item 3 moves the holder to y 3.6.
	/// </summary>
	void MoveMenuHolder () {
		// simple menu function, moves the menu holder to the current menu item.

		// update game name display
		guiGameName.text = gameNames[currentMenuItem];

	    // move the current menu item (using tween animation)
		iTween.MoveTo(menuHolder, new Hashtable { { "y", (currentMenuItem * 1.2f) }, { "speed", 5 }, { "easetype", iTween.EaseType.linear } });

	}
	
	
}
