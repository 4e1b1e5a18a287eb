/*
 * Draws the title screen and, after the first mouse click, a paged grid of level buttons using the
 * immediate-mode GUI. Awake keeps one music object alive across scenes, Start restores the
 * unlocked level and lays out rectangles from the screen size, Update latches the click, and OnGUI
 * draws whichever screen isClicked selects.
 */
using UnityEngine;


public class menuControl : MonoBehaviour 
{
	public GUISkin buttonSkin;
	public GameObject music;

	Rect rectTitle;
	Rect rectTop;
	Rect rectBottom ;
	Rect rectClick;
	Rect rectSoon;

	//arrows
	public Texture2D next; 
	public Texture2D prev;
	Rect rectNext; 
	Rect rectPrev ;

	/// <summary>
	/// Static, so once set it survives scene loads, and later visits to this menu skip the title
	/// screen.
	/// </summary>
	static bool isClicked = false; 


	const int levelPerPage = 20;
	int page = 0;
	int maxPage;
	Rect[] rect = new Rect[levelPerPage];

	/// <summary>
	/// Looking up the clone by name keeps a second copy from being made when the menu scene loads
	/// again.
	/// </summary>
	void Awake()
	{
		// music + persistent
		if (!GameObject.Find ("music(Clone)"))
		{
			Instantiate (music, Vector3.one, Quaternion.identity); 
		} 
		DontDestroyOnLoad(GameObject.Find ("music(Clone)")); 
	}

	// Use this for initialization
	void Start ()
	{
		// set max level
		if (PlayerPrefs.HasKey ("userLevel"))
		{
			levelsControl.userMaxLevel = PlayerPrefs.GetInt ("userLevel"); 
		}

		// With 40 levels and 20 per page, maxPage is 39 / 20 = 1, giving pages 0 and 1.
		maxPage = (levelsControl.nofLevels - 1) / levelPerPage;
		// Opens the page holding the highest unlocked level: userMaxLevel 25 gives (25 - 1) / 20 =
		// page 1, and values above nofLevels clamp to the last page.
		page = (levelsControl.userMaxLevel > levelsControl.nofLevels) ? 
			(levelsControl.nofLevels - 1) / levelPerPage : (levelsControl.userMaxLevel - 1) / levelPerPage;

		// background
		Camera.main.backgroundColor = colors.white;


		// level indicators
		int j = 0;
		int k = 0; 
		for (int i = 0; i < levelPerPage; i++)
		{
			if (k > 4) // max 5 levels per row
			{
				k = 0; 
				j++; 
			}

			// Slot 7 sits at k 2 in row 1, which puts it 25 pixels left of centre and 50 above it;
			// each button is 75 pixels square with 100 pixel spacing.
			rect [i] = new Rect (Screen.width/2f - 225 + k*100, Screen.height/2f - 150 + j*100, 75, 75);
			k++; 
		}

		rectNext = new Rect (Screen.width/2f + 300, Screen.height/2f, 50, 50);
		rectPrev = new Rect (Screen.width/2f - 300, Screen.height/2f, 50, 50);

		// rectangles
		rectTitle = new Rect (Screen.width/2f - 100, Screen.height/2f - 250, 200, 50);
		rectTop = new Rect (Screen.width/2f - 200, Screen.height/2f - 100, 400, 100);
		rectBottom = new Rect (Screen.width/2f - 200, Screen.height/2f + 50, 400, 100);
		rectClick = new Rect (Screen.width/2f - 200, Screen.height/2f + 200, 400, 50);
		rectSoon = new Rect (Screen.width/2f - 200, Screen.height/2f + 225, 400, 50);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0))
		{
			isClicked = true; 
		}

		// exit
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}

	void OnGUI()
	{
		GUI.skin = buttonSkin; 

		if (!isClicked) 
		{
			// main
			buttonSkin.button.normal.textColor = colors.black;
			GUI.Button (rectTop, "<size=100>T H E   F O R C E</size>");
			buttonSkin.button.normal.textColor = colors.gray;
			GUI.Button (rectBottom, "by Example Games \n\n\n <size=20>Music: 'Dama-May' by Kevin MacLeod (incompetech.com) \n Licensed under Creative Commons Attribution 3.0 </size>");

			// blinking text
			Color c = colors.black; 
			// Alpha swings between 0.5 and 1 so the prompt blinks.
			c.a = 0.25f * Mathf.Sin (Time.time * 3) + 0.75f; 
			buttonSkin.button.normal.textColor = c;
			GUI.Button (rectClick, "<size=20>Click to play</size>");

		} else 
		{
			// levels indicators
			for (int i = 0; i < levelPerPage; i++)
			{
				// Level number for this slot: on page 1, slot 0 is level 21.
				int current = i + page * levelPerPage + 1;
				if (current > levelsControl.nofLevels)
				{
					continue; 
				}
				bool isUnlocked = current <= levelsControl.userMaxLevel;

				if (isUnlocked)
				{
					buttonSkin.button.normal.textColor = colors.black; 
				} else
				{
					buttonSkin.button.normal.textColor = colors.gray;
				}
				// Locked buttons still draw and register clicks but load nothing.
				if (GUI.Button(rect[i], current.ToString()))
				{
					if (isUnlocked)
					{
						levelsControl.currentLevel = current;
						Application.LoadLevel(levelsControl.currentLevel);
					}
				}
			}

			buttonSkin.button.normal.textColor = colors.black;
			GUI.Button (rectTitle, "Choose level");

			if (page == maxPage)
			{
				buttonSkin.button.normal.textColor = colors.gray;
				GUI.Button (rectSoon, "<size=20>(new levels are coming soon)</size>");
			}

			GUI.contentColor = colors.black;
			if (page < maxPage && GUI.Button(rectNext, next))
			{
				page++; 
			}
			if (page > 0 && GUI.Button(rectPrev, prev))
			{
				page--; 
			}
		}

	}
}
