/*
 * Handles touch input in a level. A touch that first lands on a layer-0 object picks that object
 * up and drags it, while a touch that starts on the object named Plane pans and pinch-zooms the
 * camera instead. The y positions of scene objects found in Main act as flags (_Triger,
 * Start_bool, tap, tap2, Gravi) and decide what each frame does. cach carries the mode across the
 * frames of one touch and is cleared with the other per-touch counters on the first frame the
 * touch condition fails. The positions of starte, exit, up and down bound both the camera pivot
 * and the grabbed object.
 */
using System;
using UnityEngine;

[Serializable]
public class moveobjects : MonoBehaviour
{
	/// <summary>
	/// Mode for the current touch: 0 until the first raycast decides, 1 while dragging or while
	/// _Triger's y is 1, and 2 after a touch that started on Plane, which then keeps camera control
	/// until release.
	/// </summary>
	private int cach;
	
	/// <summary>
	/// Raycast hit of the picked-up object; later frames hit layer 8, so the grabbed object is read
	/// from here rather than from the current hit.
	/// </summary>
	private RaycastHit hitname;
	
	private GameObject CP;
	
	private GameObject strt;
	
	private GameObject exit;
	
	private GameObject UP;
	
	private GameObject down;
	
	private GameObject trige;
	
	private GameObject Gravi;
	
	/// <summary>
	/// Set to 1 by the first grab and never cleared here, so the clamp at the end of Update keeps
	/// applying to the last grabbed object.
	/// </summary>
	private int dragged;
	
	private GameObject st_b;
	
	private GameObject Par;
	
	private GameObject tap;
	
	private GameObject tap2;
	
	private GameObject hero;
	
	public GUITexture rotate;
	
	/// <summary>
	/// Together with t2y and r2z, the start state of a two-finger rotate: the second touch's
	/// position and the object's z angle at that moment.
	/// </summary>
	private float t2x;
	
	private float t2y;
	
	private float r2z;
	
	private int tach2;
	
	/// <summary>
	/// Offset from the touch point to the grabbed object's position, so the object keeps its place
	/// under the finger instead of snapping to it.
	/// </summary>
	private float tx;
	
	private float ty;
	
	private float ctx;
	
	private float cty;
	
	/// <summary>
	/// Set to 1 once ctx and cty hold a previous position, so the first pan frame only records.
	/// </summary>
	private int c_y;
	
	private float crot;
	
	/// <summary>
	/// Pinch baseline: finger distance here and camera z in czom, both taken on the frame crot_y
	/// goes from 0 to 1.
	/// </summary>
	private float crot2;
	
	/// <summary>
	/// Every single-touch frame resets this, so pinching again starts a new baseline.
	/// </summary>
	private int crot_y;
	
	private float czom;
	
	private int tch;
	
	/// <summary>
	/// 0 on the grab frame itself; setup waits for the next frame, when the raycast uses layer 8.
	/// </summary>
	private int tch2;
	
	public virtual void Update()
	{
		float trigger = trige.transform.position.y;
		// While Start_bool's y is 1 the pivot tracks the hero, and the touch block below is
		// skipped because it requires 0.
		if (st_b.transform.position.y == 1)
		{
			float heroX = hero.transform.position.x;
			Vector3 pivotPosition = CP.transform.position;
			pivotPosition.x = heroX;
			CP.transform.position = pivotPosition;
			float heroY = hero.transform.position.y;
			Vector3 pivotPosition2 = CP.transform.position;
			pivotPosition2.y = heroY;
			CP.transform.position = pivotPosition2;
		}
		// Touch handling needs tap2's y exactly 1, tap's y below 0.5 and Start_bool's y 0; any
		// other frame goes to the release branch.
		if (tap2.transform.position.y == 1 && !(tap.transform.position.y >= 0.5f) && st_b.transform.position.y == 0)
		{
			int tapY = -1;
			Vector3 tapPosition = tap.transform.position;
			tapPosition.y = tapY;
			tap.transform.position = tapPosition;
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
			RaycastHit hit;
			// The first pick tests layer 0 (mask 1) and dragging tests only layer 8, so drag
			// positions come from whatever layer-8 collider lies under the finger.
			if (cach == 1)
			{
				int layerMask = 1 << 8;
				Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask);
			}
			else
			{
				Physics.Raycast(ray, out hit, Mathf.Infinity, 1);
			}
			// Speed is distance/2.6, so a target 13 units away moves the pivot 5 units per second,
			// and it slows as it closes in.
			float speed = Vector3.Distance(CP.transform.position, new Vector3(hit.point.x, hit.point.y, 0)) / 2.6f;
			CP.transform.LookAt(new Vector3(hit.point.x, hit.point.y, 0));
			if (cach == 1)
			{
				// Edge scrolling acts only for touches in the outer 1/3.5 of the width on either
				// side; on a 1400-pixel screen that is x < 400 or x > 1000.
				if (Input.GetTouch(0).position.x < Screen.width / 3.5f || !(Input.GetTouch(0).position.x <= Screen.width - (Screen.width / 3.5f)))
				{
					CP.transform.Translate(Vector3.forward * speed * Time.deltaTime);
					// Keeps the pivot 4 units inside starte and exit in x, and 3 units inside down
					// and up in y.
					if (!(CP.transform.position.x >= strt.transform.position.x + 4))
					{
						float limit = strt.transform.position.x + 4;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.x = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.x <= exit.transform.position.x - 4))
					{
						float limit = exit.transform.position.x - 4;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.x = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.y >= down.transform.position.y + 3))
					{
						float limit = down.transform.position.y + 3;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.y = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.y <= UP.transform.position.y - 3))
					{
						float limit = UP.transform.position.y - 3;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.y = limit;
						CP.transform.position = clampedPosition;
					}
				}
			}
			else
			{
				if (Input.touchCount == 1)
				{
					if (c_y == 1)
					{
						// Moves the pivot against the finger at width/18 pixels per unit; on an
						// 1800-pixel screen a 100-pixel swipe right moves it 1 unit left.
						float panX = CP.transform.position.x - ((Input.GetTouch(0).position.x - ctx) / (Screen.width / 18));
						Vector3 panPosition = CP.transform.position;
						panPosition.x = panX;
						CP.transform.position = panPosition;
					}
					if (c_y == 1)
					{
						float panY = CP.transform.position.y - ((Input.GetTouch(0).position.y - cty) / (Screen.width / 18));
						Vector3 panPosition = CP.transform.position;
						panPosition.y = panY;
						CP.transform.position = panPosition;
					}
					if (!(CP.transform.position.x >= strt.transform.position.x + 4))
					{
						float limit = strt.transform.position.x + 4;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.x = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.x <= exit.transform.position.x - 4))
					{
						float limit = exit.transform.position.x - 4;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.x = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.y >= down.transform.position.y + 3))
					{
						float limit = down.transform.position.y + 3;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.y = limit;
						CP.transform.position = clampedPosition;
					}
					if (!(CP.transform.position.y <= UP.transform.position.y - 3))
					{
						float limit = UP.transform.position.y - 3;
						Vector3 clampedPosition = CP.transform.position;
						clampedPosition.y = limit;
						CP.transform.position = clampedPosition;
					}
					ctx = Input.GetTouch(0).position.x;
					cty = Input.GetTouch(0).position.y;
					c_y = 1;
					crot_y = 0;
				}
				else
				{
					// Camera z moves by the change in finger spacing divided by width/5.5 and is
					// then held within -16 to -6. At width 1100, spreading the fingers 400 pixels
					// wider adds 2.
					crot = Vector2.Distance(new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y), new Vector2(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y));
					if (crot_y == 0)
					{
						czom = Camera.main.transform.position.z;
						crot2 = crot;
						crot_y = 1;
					}
					float zoom = czom + ((crot - crot2) / (Screen.width / 5.5f));
					Vector3 cameraPosition = Camera.main.transform.position;
					cameraPosition.z = zoom;
					Camera.main.transform.position = cameraPosition;
					if (!(Camera.main.transform.position.z >= -16))
					{
						int limit = -16;
						Vector3 clampedPosition = Camera.main.transform.position;
						clampedPosition.z = limit;
						Camera.main.transform.position = clampedPosition;
					}
					if (!(Camera.main.transform.position.z <= -6))
					{
						int limit = -6;
						Vector3 clampedPosition = Camera.main.transform.position;
						clampedPosition.z = limit;
						Camera.main.transform.position = clampedPosition;
					}
				}
			}
			// Setting cach to 1 before the Plane test means that, while _Triger is 1, no new
			// object is picked and the earlier hitname keeps moving.
			if (trigger == 1)
			{
				cach = 1;
			}
			// A touch that starts on Plane switches to camera mode (cach 2) for every later frame
			// until release.
			if (hit.transform.name == "Plane" && cach == 0)
			{
				if (cach == 0)
				{
					cach = 2;
				}
			}
			else
			{
				if (cach < 2)
				{
					if (cach == 0)
					{
						hitname = hit;
						cach = 1;
						dragged = 1;
					}
					if (tch2 == 1)
					{
						if (tch == 0)
						{
							// Offsets are measured from the layer-8 hit point, which is where
							// later frames place the object from.
							tx = hit.point.x - hitname.transform.position.x;
							ty = hit.point.y - hitname.transform.position.y;
							// While held, the collider is a trigger with a Trigger component;
							// release undoes both.
							if (!hitname.collider.isTrigger)
							{
								hitname.collider.isTrigger = true;
								hitname.transform.gameObject.AddComponent("Trigger");
							}
							// Only a kinematic object is released into physics, on its first drag.
							if (trigger == 0 && hitname.rigidbody.isKinematic)
							{
								if (PlayerPrefs.GetInt("sounds") == 0)
								{
									audio.Play();
								}
								hitname.rigidbody.isKinematic = false;
								Instantiate(Par, hitname.transform.position, transform.rotation);
							}
							tch = 1;
						}
						if (trigger == 1)
						{
							hitname.rigidbody.useGravity = false;
							hitname.rigidbody.velocity = Vector3.zero;
						}
						else
						{
							hitname.rigidbody.useGravity = true;
						}
						// While held, the object uses a transparent vertex-colour shader at alpha
						// 0.7. It is tinted (0.3, 1, 1) normally or (1, 0.15, 0.15) while _Triger
						// is 1.
						hitname.transform.renderer.material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
						float ghostAlpha = 0.7f;
						Color ghostColor = hitname.transform.renderer.material.color;
						ghostColor.a = ghostAlpha;
						hitname.transform.renderer.material.color = ghostColor;
						if (trigger == 0)
						{
							float red = 0.3f;
							Color redTint = hitname.transform.renderer.material.color;
							redTint.r = red;
							hitname.transform.renderer.material.color = redTint;
							int green = 1;
							Color greenTint = hitname.transform.renderer.material.color;
							greenTint.g = green;
							hitname.transform.renderer.material.color = greenTint;
							int blue = 1;
							Color blueTint = hitname.transform.renderer.material.color;
							blueTint.b = blue;
							hitname.transform.renderer.material.color = blueTint;
						}
						else
						{
							int red = 1;
							Color redTint = hitname.transform.renderer.material.color;
							redTint.r = red;
							hitname.transform.renderer.material.color = redTint;
							float green = 0.15f;
							Color greenTint = hitname.transform.renderer.material.color;
							greenTint.g = green;
							hitname.transform.renderer.material.color = greenTint;
							float blue = 0.15f;
							Color blueTint = hitname.transform.renderer.material.color;
							blueTint.b = blue;
							hitname.transform.renderer.material.color = blueTint;
						}
						hitname.transform.position = new Vector3(hit.point.x - tx, hit.point.y - ty, 0);
						if (Input.touchCount == 2)
						{
							if (tach2 == 0)
							{
								t2x = Input.GetTouch(1).position.x;
								t2y = Input.GetTouch(1).position.y;
								r2z = hitname.transform.eulerAngles.z;
								rotate.guiTexture.pixelInset = new Rect(Input.GetTouch(1).position.x - 25, Input.GetTouch(1).position.y - 48, 50, 96);
								float rotateAlpha = 0.25f;
								Color rotateColor = rotate.guiTexture.color;
								rotateColor.a = rotateAlpha;
								rotate.guiTexture.color = rotateColor;
								tach2 = 1;
							}
							// The sign depends on which side of the first finger the second is on.
							// Screen.height/200 is integer division, so at height 1000, moving the
							// second finger 50 pixels down turns the object 10 degrees.
							if (!(Input.GetTouch(1).position.x >= Input.GetTouch(0).position.x))
							{
								float angle = r2z + ((t2y - Input.GetTouch(1).position.y) / (Screen.height / 200));
								Vector3 angles = hitname.transform.eulerAngles;
								angles.z = angle;
								hitname.transform.eulerAngles = angles;
							}
							else
							{
								float angle = r2z - ((t2y - Input.GetTouch(1).position.y) / (Screen.height / 200));
								Vector3 angles = hitname.transform.eulerAngles;
								angles.z = angle;
								hitname.transform.eulerAngles = angles;
							}
						}
						else
						{
							int hiddenAlpha = 0;
							Color hiddenColor = rotate.guiTexture.color;
							hiddenColor.a = hiddenAlpha;
							rotate.guiTexture.color = hiddenColor;
							tach2 = 0;
						}
					}
					tch2 = 1;
				}
			}
		}
		else
		{
			// Release runs once per touch because cach is reset to 0 below, and only after a drag
			// made while _Triger was 0.
			if (dragged == 1 && trigger == 0 && cach == 1)
			{
				if (Gravi.transform.position.y == 0)
				{
					hitname.rigidbody.useGravity = true;
				}
				hitname.collider.isTrigger = false;
				UnityEngine.Object.Destroy(hitname.transform.gameObject.GetComponent(typeof(Trigger)));
				hitname.transform.renderer.material.shader = Shader.Find("Diffuse");
				int alpha = 1;
				Color alphaColor = hitname.transform.renderer.material.color;
				alphaColor.a = alpha;
				hitname.transform.renderer.material.color = alphaColor;
				int red = 1;
				Color redColor = hitname.transform.renderer.material.color;
				redColor.r = red;
				hitname.transform.renderer.material.color = redColor;
				int green = 1;
				Color greenColor = hitname.transform.renderer.material.color;
				greenColor.g = green;
				hitname.transform.renderer.material.color = greenColor;
				int blue = 1;
				Color blueColor = hitname.transform.renderer.material.color;
				blueColor.b = blue;
				hitname.transform.renderer.material.color = blueColor;
			}
			cach = 0;
			tch = 0;
			tch2 = 0;
			c_y = 0;
			crot_y = 0;
		}
		// Runs every frame, even between touches, and keeps the last grabbed object 1 above down,
		// 0.8 below up and 0.7 inside starte and exit.
		if (dragged == 1)
		{
			if (!(hitname.transform.position.y >= down.transform.position.y + 1))
			{
				float limit = down.transform.position.y + 1;
				Vector3 clampedPosition = hitname.transform.position;
				clampedPosition.y = limit;
				hitname.transform.position = clampedPosition;
			}
			if (!(hitname.transform.position.y <= UP.transform.position.y - 0.8f))
			{
				float limit = UP.transform.position.y + -0.8f;
				Vector3 clampedPosition = hitname.transform.position;
				clampedPosition.y = limit;
				hitname.transform.position = clampedPosition;
			}
			if (!(hitname.transform.position.x >= strt.transform.position.x + 0.7f))
			{
				float limit = strt.transform.position.x + 0.7f;
				Vector3 clampedPosition = hitname.transform.position;
				clampedPosition.x = limit;
				hitname.transform.position = clampedPosition;
			}
			if (!(hitname.transform.position.x <= exit.transform.position.x - 0.7f))
			{
				float limit = exit.transform.position.x - 0.7f;
				Vector3 clampedPosition = hitname.transform.position;
				clampedPosition.x = limit;
				hitname.transform.position = clampedPosition;
			}
		}
	}
	
	public virtual void Main()
	{
		// Update reads all of these without null checks, so each lookup must succeed before it
		// runs.
		CP = GameObject.Find("CameraPivot");
		strt = GameObject.Find("starte");
		exit = GameObject.Find("exit");
		UP = GameObject.Find("up");
		down = GameObject.Find("down");
		trige = GameObject.Find("_Triger");
		Gravi = GameObject.Find("Gravi");
		st_b = GameObject.Find("Start_bool");
		Par = GameObject.Find("ParSyst");
		tap = GameObject.Find("tap");
		tap2 = GameObject.Find("tap2");
		hero = GameObject.Find("HERO");
		int hiddenAlpha = 0;
		Color rotateColor = rotate.color;
		rotateColor.a = hiddenAlpha;
		rotate.color = rotateColor;
	}
}
