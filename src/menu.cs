/*
 * Runs the title menu. Start lays out GUI textures in screen-relative pixels and writes first-run
 * defaults, Update animates a slow zoom of the backdrop, and OnGUI draws it and handles touches. A
 * tap on play or exit sets act to 1, which stops input while bp fades in; then the level named
 * levels loads or the app quits. The x of options_pos is the options panel flag: 0 or more means
 * shown, -1 means hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	/// <summary>
	/// Set to 1 once the click sound has played for the current touch, and cleared when no finger
	/// is down.
	/// </summary>
	private int a_p;
	
	public GUITexture bp;
	
	public GUIText guitext;
	
	public GUITexture maine;
	
	public GUITexture maine2;
	
	public GUITexture logo_m;
	
	public GUITexture options_main;
	
	public GUITexture ok1;
	
	public GUITexture ok2;
	
	public GUITexture ok3;
	
	public GUITexture back;
	
	private float pX;
	
	private float sX;
	
	private int p;
	
	private int sp;
	
	public GUITexture play;
	
	public GUITexture options;
	
	public GUITexture exit;
	
	private int exit_y;
	
	private int play_y;
	
	public int act;
	
	private GameObject options_pos;

	/// <summary>
	/// Allows one option toggle per touch and is cleared when all fingers lift.
	/// </summary>
	private int tic;
	
	public virtual void Start()
	{
		back.guiTexture.pixelInset = new Rect(0, 0, Screen.height / 4.5f, Screen.height / 9);
		bp.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// Play, options and exit are stacked at width/10; at height 1080 their bottoms sit at 864,
		// 710 and about 555.
		play.guiTexture.pixelInset = new Rect(Screen.width / 10, Screen.height - (Screen.height / 5), Screen.height / 5, Screen.height / 10);
		options.guiTexture.pixelInset = new Rect(Screen.width / 10, Screen.height - (Screen.height / 5) - (Screen.height / 7), Screen.height / 3, Screen.height / 10);
		exit.guiTexture.pixelInset = new Rect(Screen.width / 10, Screen.height - (Screen.height / 5) - (Screen.height / 3.5f), Screen.height / 5, Screen.height / 10);
		// GetInt returns 0 for a missing key, so these defaults are written only on first launch,
		// after which opti is 1.
		if (PlayerPrefs.GetInt("opti") == 0)
		{
			PlayerPrefs.SetInt("level", 1);
			PlayerPrefs.SetInt("sounds", 0);
			PlayerPrefs.SetInt("lowtex", 0);
			PlayerPrefs.SetInt("videff", 1);
			PlayerPrefs.SetInt("opti", 1);
		}
	}
	
	public virtual void Update()
	{
		logo_m.guiTexture.pixelInset = new Rect(0, 0, Screen.height / 4 * 2.81f, Screen.height / 4);
		options_main.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		if (p == 0)
		{
			// sX always moves twice as far as pX in the other direction, so sX stays at -2 times
			// pX. For example, pX -10 with sX 20 makes the OnGUI rect span -10 to width+10,
			// overhanging both sides equally.
			pX -= Time.deltaTime * sp;
			sX += Time.deltaTime * 2 * sp;
			if (pX < -15)
			{
				p = 1;
			}
		}
		else
		{
			pX += Time.deltaTime * sp;
			sX -= Time.deltaTime * 2 * sp;
			if (pX > -1)
			{
				p = 0;
			}
		}
	}
	
	public virtual void OnGUI()
	{
		maine.guiTexture.pixelInset = new Rect(pX, pX, Screen.width + sX, Screen.height + sX);
		maine2.guiTexture.pixelInset = new Rect(pX, pX * 2, Screen.width + sX, Screen.height + sX);
		if (act == 0)
		{
			if (Input.touchCount > 0)
			{
				// While options are hidden (x below 0) only the main buttons respond; otherwise
				// only the panel's buttons do.
				if (!(options_pos.transform.position.x >= 0))
				{
					if (exit.HitTest(Input.GetTouch(0).position))
					{
						act = 1;
						if (a_p == 0 && PlayerPrefs.GetInt("sounds") == 0)
						{
							audio.Play();
							a_p = 1;
						}
						Color exitColor = exit.color;
						exitColor.b = 0.3f;
						exit.color = exitColor;
						exit_y = 1;
					}
					if (options.HitTest(Input.GetTouch(0).position))
					{
						Vector3 shownPosition = options_pos.transform.position;
						shownPosition.x = 0;
						options_pos.transform.position = shownPosition;
					}
					if (play.HitTest(Input.GetTouch(0).position))
					{
						act = 1;
						if (a_p == 0 && PlayerPrefs.GetInt("sounds") == 0)
						{
							audio.Play();
							a_p = 1;
						}
						Color playColor = play.color;
						playColor.b = 0.3f;
						play.color = playColor;
						play_y = 1;
					}
				}
				else
				{
					if (tic == 0)
					{
						if (ok1.HitTest(Input.GetTouch(0).position))
						{
							tic = 1;
							// 1 minus the value flips the setting between 0 and 1.
							PlayerPrefs.SetInt("sounds", 1 - PlayerPrefs.GetInt("sounds"));
						}
						if (ok2.HitTest(Input.GetTouch(0).position))
						{
							tic = 1;
							PlayerPrefs.SetInt("lowtex", 1 - PlayerPrefs.GetInt("lowtex"));
						}
						if (ok3.HitTest(Input.GetTouch(0).position))
						{
							tic = 1;
							PlayerPrefs.SetInt("videff", 1 - PlayerPrefs.GetInt("videff"));
						}
						if (back.HitTest(Input.GetTouch(0).position))
						{
							Vector3 hiddenPosition = options_pos.transform.position;
							hiddenPosition.x = -1;
							options_pos.transform.position = hiddenPosition;
						}
					}
				}
			}
			else
			{
				a_p = 0;
				tic = 0;
			}
		}
		else
		{
			guitext.pixelOffset = new Vector2(0, 0);
			// Each second adds a third to bp's alpha, so a rise of 0.45 takes 1.35 seconds before
			// the chosen action runs.
			if (!(bp.color.a >= 0.45f))
			{
				Color fadeColor = bp.color;
				fadeColor.a = bp.color.a + Time.deltaTime / 3;
				bp.color = fadeColor;
			}
			else
			{
				if (play_y == 1)
				{
					Application.LoadLevel("levels");
				}
				if (exit_y == 1)
				{
					Application.Quit();
				}
			}
		}
		// Option buttons are opaque when their feature is on and at alpha 0.1 when off; for
		// sounds, on is 0.
		if (PlayerPrefs.GetInt("sounds") == 0)
		{
			Color soundsOnColor = ok1.color;
			soundsOnColor.a = 1;
			ok1.color = soundsOnColor;
		}
		else
		{
			Color soundsOffColor = ok1.color;
			soundsOffColor.a = 0.1f;
			ok1.color = soundsOffColor;
		}
		if (PlayerPrefs.GetInt("lowtex") == 1)
		{
			Color lowtexOnColor = ok2.color;
			lowtexOnColor.a = 1;
			ok2.color = lowtexOnColor;
		}
		else
		{
			Color lowtexOffColor = ok2.color;
			lowtexOffColor.a = 0.1f;
			ok2.color = lowtexOffColor;
		}
		if (PlayerPrefs.GetInt("videff") == 1)
		{
			Color videffOnColor = ok3.color;
			videffOnColor.a = 1;
			ok3.color = videffOnColor;
		}
		else
		{
			Color videffOffColor = ok3.color;
			videffOffColor.a = 0.1f;
			ok3.color = videffOffColor;
		}
	}
	
	public virtual void Main()
	{
		// sp starts at 0, so without this the backdrop never moves; options_pos must also be found
		// before OnGUI handles a touch.
		sp = 15;
		options_pos = GameObject.Find("options_pos");
		Vector3 hiddenPosition = options_pos.transform.position;
		hiddenPosition.x = -1;
		options_pos.transform.position = hiddenPosition;
	}
}
