using UnityEngine;

/// <summary>
/// Drives the menu flow through the currentMenu string: FixedUpdate counts timers and acts on keys,
/// Update catches key presses, moves the camera and picks ambience, and OnGUI draws and runs the fades.
/// Every state name must match exactly across all three methods.
/// </summary>
public class playerFollow : MonoBehaviour {

	public GameObject Player;

	//A Borders Vector bounds the camera from panning outside the level.
	float yVector;
	float xVector;

	Vector3 storedPosition;

	GameObject[] Borders;

	public bool follow;
	bool shading;
	public int timeCounter;
	float fadeTrans = 3.5f;
	public GUIStyle defaultSkin;

	//BusyCounter
	public int BusyCounter;

	//Music
	public AudioSource PlayMusic;
	public AudioSource PlayAmbiance;
	public AudioSource PlayEffects;
	public AudioClip MainTheme;
	public AudioClip VGMusic;
	public AudioClip TitleTheme;

	//Ambiance
	public AudioClip OfficeNoise;
	public AudioClip CityNoise;
	public AudioClip DeliNoise;
	public AudioClip WompWomp;
	public AudioClip PartyNoise;

	//Environment Textures
	public Texture2D shadeTexture;
	public Texture2D openingGraphic;
	public Texture2D mainMenuTexture;
	public Texture2D blackBox;
	public Texture2D TheEndTexture;

	//Menu Templates
	public string currentMenu = "Opening";

	//Game Over
	public float Progress = -0.2f;
	public string weekday = "Monday";
	public float ending = -1;

	//An Up press caught in Update, read once by the next fixed step
	bool upPressed;

	//Use this for initialization
	void Start ()
	{

	}

	void FixedUpdate()
	{
		if(currentMenu == "Main Menu")
		{
			if(upPressed)
			{
				follow = true;
				currentMenu = "Wake Up1";
				//Title Screen Change Color
				PlayMusic.clip = MainTheme;
				PlayMusic.Play();
				shading = true;

			}else if(Input.GetKeyDown(KeyCode.LeftArrow))
			{
				//Credits
			}else if(Input.GetKeyDown(KeyCode.RightArrow))
			{
				//Level Editor
			}
		}else if(upPressed && currentMenu == "Wake Up1")
		{
			currentMenu = "Wake Up1Fail";
			// 500 fixed steps of fail fade; the effect plays at the halfway mark and Wake Up2
			// follows at 0.
			timeCounter = 500;

		}else if(currentMenu == "Wake Up1Fail")
		{
			timeCounter-= 1;
			// Checked with == so the effect starts once, on the single step that lands on 250.
			if(timeCounter == 250)
			{
				PlayEffects.clip = WompWomp;
				PlayEffects.Play();
			}
			if(timeCounter <= 0)
			{
				currentMenu = "Wake Up2";
			}

		}else if(upPressed && currentMenu == "Wake Up2")
		{
			currentMenu = "Wake Up2Success";
			fadeTrans = 2f;
			timeCounter = 100;
		}else if(upPressed && currentMenu == "Bed Games1")
		{
			currentMenu = "Bed Games1Fail";
			PlayMusic.clip = VGMusic;
			PlayMusic.Play();
			timeCounter = 100;
			Player.GetComponent<playerControl>().anim.SetBool("gaming", true);

		}else if(currentMenu == "Bed Games1Fail")
		{
			timeCounter-= 1;
			if(timeCounter <= 0)
			{
				currentMenu = "Bed Games2";
				// Bed Games2 has up to 1000 steps counted down, though the state only leaves on an
				// Up key press.
				timeCounter = 1000;
			}


		}else if(currentMenu == "Bed Games2")
		{
			timeCounter-= 1;

			if(upPressed)
			{
				currentMenu = "Bed Games2Success";
				PlayMusic.clip = MainTheme;
				PlayMusic.Play();
				Player.GetComponent<playerControl>().anim.SetBool("gaming", false);
				Player.GetComponent<playerControl>().anim.SetTrigger("leaveBed");
				timeCounter = 100;
			}

		}else if(currentMenu ==  "Bed Games2Success")
		{
			timeCounter-= 1;
			if(timeCounter <= 0)
			{
				currentMenu = "Game";
				follow = true;
				fadeTrans = 1f;
			}

		}
		else if(currentMenu == "Busy")
		{
				BusyCounter -= 1;
				if(BusyCounter <= 0)
				{
					currentMenu = "Game";
				}
		}
		upPressed = false;

	}
	//Update is called once per frame
	void Update ()
	{
		upPressed |= Input.GetKeyDown(KeyCode.UpArrow);
		if(follow == true)
		{
			//Place the camera centered on the Player's position.
			transform.position = new Vector3(Player.transform.position.x, transform.position.y, -10f);

			//Ensure that the camera never shows outside of the level borders.
			Borders = GameObject.FindGameObjectsWithTag("Border");

			foreach(GameObject border in Borders)
			{
				// Viewport coordinates run 0 to 1 across the visible screen, so a border strictly
				// inside that range means the camera is showing past the level edge.
				Vector3 borderViewportPosition = Camera.main.WorldToViewportPoint(border.transform.position);
				if (borderViewportPosition.x < 1 && borderViewportPosition.x > 0 && borderViewportPosition.y < 1 && borderViewportPosition.y > 0)
				{
					// A border on the right half is pushed off the right edge by moving the camera
					// left, and one on the left half off the left edge by moving right.
					if(borderViewportPosition.x > 0.5)
					{
					//Move Camera
						while( Camera.main.WorldToViewportPoint(border.transform.position).x <= 1)
						{
							transform.Translate(-0.1f, 0, 0);
						}
					}else
					{
					//Move Camera
						while( Camera.main.WorldToViewportPoint(border.transform.position).x >= 0)
						{
							transform.Translate(0.1f, 0, 0);
						}
					}
				}
			}

			//Taking Position for background music
			if(transform.position.x > 20 && transform.position.x < 95)
			{
				// Only assigning and replaying when the clip changes keeps the sound from
				// restarting every frame.
				if(PlayAmbiance.clip != CityNoise)
				{
					PlayAmbiance.clip = CityNoise;
					PlayAmbiance.Play();
				}
			}else if(transform.position.x > 159 && transform.position.x < 181)
			{
				if(PlayAmbiance.clip != DeliNoise)
				{
				PlayAmbiance.clip = DeliNoise;
					PlayAmbiance.Play();
				}
			}else if(transform.position.x > 184 && transform.position.x < 206)
			{
				if(PlayAmbiance.clip != OfficeNoise)
				{
					PlayAmbiance.clip = OfficeNoise;
					PlayAmbiance.Play();
				}
			}else if(transform.position.x > 265 && transform.position.x < 288)
			{
				if(PlayAmbiance.clip != PartyNoise)
				{
					PlayAmbiance.clip = PartyNoise;
					PlayAmbiance.Play();
				}
			}else
			{
				// Outside every area the clip is cleared, so entering any area sees a different
				// clip and starts playback again.
				PlayAmbiance.clip = null;
			}
		}
	}

	//Because GUI is a unique part of OnGUI(), any rendered textures behind them must be involved in OnGUI()
	// to process correctly.
	void OnGUI()
	{
		// Mathf.CeilToInt(-0.2) is 0, so the starting Progress of -0.2 reads as Monday; Progress 1
		// gives Tuesday, and 7 wraps back to Monday. A negative result below -1 matches no case
		// and leaves weekday unchanged.
		switch(Mathf.CeilToInt(Progress) % 7)
		{
		case 0:
			weekday = "Monday";
			break;
		case 1:
			weekday = "Tuesday";
			break;
		case 2:
			weekday = "Wednesday";
			break;
		case 3:
			weekday = "Thursday";
			break;
		case 4:
			weekday = "Friday";
			break;
		case 5:
			weekday = "Saturday";
			break;
		case 6:
			weekday = "Sunday";
			break;
		}

		if(shading == true)
		{
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),shadeTexture);
		}

		if(currentMenu == "Opening")
		{
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),mainMenuTexture);

			Color guiColor = GUI.color;
			GUI.color = new Color(guiColor.r, guiColor.g, guiColor.b, fadeTrans);

			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),openingGraphic);
			// Starting fadeTrans at 3.5 keeps alpha above 1 for the first 250 frames, so the
			// opening graphic holds fully opaque before fading; it steps once a frame, on the repaint.
			if(Event.current.type == EventType.Repaint)
			{
				fadeTrans -= .01f;
			}

			if(fadeTrans <= 0)
			{
				currentMenu = "Main Menu";
				fadeTrans = 1f;
			}
			// GUI.color is global state, so the saved color is restored to keep the alpha from
			// leaking into later drawing.
			GUI.color = guiColor;

		}else if(currentMenu == "Main Menu")
		{
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),mainMenuTexture);
		}else if(currentMenu == "Wake Up1")
		{
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),blackBox);
			GUI.Label(new Rect(100, 0, Screen.width - 200, Screen.height/2), weekday, defaultSkin );
			GUI.Label(new Rect(100, Screen.height/2, Screen.width - 200, Screen.height/4), "Press the UP Arrow key to wake up", defaultSkin);

		}else if(currentMenu == "Wake Up1Fail")
		{

			Color guiColor = GUI.color;
			// Alpha goes 1 at 500, down to 0 at 250, and back up to 1 at 0, so the screen is clear
			// exactly when the WompWomp effect starts at 250.
			GUI.color = new Color(guiColor.r, guiColor.g, guiColor.b, Mathf.Abs(timeCounter-250f)/250f);

			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),blackBox);
			GUI.Label(new Rect(100, 0, Screen.width - 200, Screen.height/2), weekday, defaultSkin );
			GUI.color = guiColor;

		}else if(currentMenu == "Wake Up2")
		{
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),blackBox);
			GUI.Label(new Rect(100, 0, Screen.width - 200, Screen.height/2), weekday, defaultSkin );
			GUI.Label(new Rect(100, Screen.height/2, Screen.width - 200, Screen.height/4), "Press the UP Arrow key to wake up", defaultSkin);


		}else if(currentMenu == "Wake Up2Success")
		{
			Color guiColor = GUI.color;
			GUI.color = new Color(guiColor.r, guiColor.g, guiColor.b, fadeTrans);

			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height),blackBox);
			GUI.Label(new Rect(100, 0, Screen.width - 200, Screen.height/2), weekday, defaultSkin );
			// At 0.002 per frame from 2, this fade takes about 1000 frames, the first 500 still
			// fully opaque.
			if(Event.current.type == EventType.Repaint)
			{
				fadeTrans -= .002f;
			}

			if(fadeTrans <= 0)
			{
				currentMenu = "Bed Games1";
				follow = true;
				fadeTrans = 1f;
				// Rounding up ends the partial first day, so -0.2 becomes 0 and later days count
				// from whole numbers.
				Progress = Mathf.Ceil(Progress);
			}
			GUI.color = guiColor;
		}else if(currentMenu == "Bed Games1")
		{
			GUI.Label(new Rect(100, Screen.height/2, Screen.width - 200, Screen.height/4), "Press the UP Arrow key to get out of bed", defaultSkin);

		}else if(currentMenu == "Bed Games2")
		{
			GUI.Label(new Rect(100, Screen.height/2, Screen.width - 200, Screen.height/4), "Press the UP Arrow key to stop playing games", defaultSkin);

		}else if(currentMenu == "TheEnd")
		{
			Color guiColor = GUI.color;
			GUI.color = new Color(guiColor.r, guiColor.g, guiColor.b, ending);

			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height), TheEndTexture);

			if(Event.current.type == EventType.Repaint)
			{
				ending += 0.001f;
			}
			GUI.color = guiColor;
		}else if(currentMenu == "Busy")
		{
			Color guiColor = GUI.color;
			// Alpha rises then falls with BusyCounter: at 200 or 0 it is 0, at 100 it is fully
			// opaque (100 - |100-100|)/100 = 1, so starting BusyCounter at 200 gives a fade in and
			// out.
			GUI.color = new Color(guiColor.r, guiColor.g, guiColor.b, (100.0f - Mathf.Abs(BusyCounter-100.0f))/100f);
			GUI.DrawTexture (new Rect(0.0f, 0.0f, Screen.width, Screen.height), blackBox);

			GUI.color = guiColor;
		}
	}
}
