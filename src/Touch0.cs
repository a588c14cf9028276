/*
 * Turns touch, mouse and keyboard input into two on-screen virtual pads: a left movement stick and
 * a right fire stick. Each pad is a knob Transform drawn over a base, with a pulsing highlight.
 * Update throttles input with a countdown and then routes it one of two ways. In touch mode,
 * MobileInput claims one of the first two touches for each pad and passes it to MobileInput1 or
 * MobileInput2 by phase; otherwise DesktopInput1 handles the mouse and the W, A, S, D and J keys.
 * Touch offsets from a pad centre are measured in screen-width units, so the zones are circular on
 * any aspect ratio, and firing goes through Main.Instance's player tank.
 */
using Policy;
using UnityEngine;

public class Touch0 : MonoBehaviour {
	//The instance of the object
	public static Touch0 Instance;
	/// <summary>
	/// Screen height divided by width. Multiplying a viewport y offset by it turns the offset into
	/// screen-width units; on 1920x1080 it is 0.5625.
	/// </summary>
	private float BL;

	/// <summary>
	/// 960 divided by screen width, which shrinks the pad sprites and the rim radius on wider
	/// screens; at 1920 pixels wide it is 0.5.
	/// </summary>
	public float Screen_bl_w;
	/// <summary>
	/// Chooses touch handling when true and mouse and keyboard handling when false; it is only set
	/// in Start.
	/// </summary>
	private bool YG_Touch;
	public bool Touch_Fire;
	public bool pressAndNoMove;
	public bool pressJoystick2;
	//Moveable pad with his base

	public Transform YG_A;
	public Transform YG_B;
	/// <summary>
	/// Index of the touch that owns each pad. 4 means none, and only 0 or 1 are ever processed
	/// because MobileInput looks at the first two touches.
	/// </summary>
	public int touch_1;
	public int touch_2;
	private bool YG1_0 = true;
	private bool YG2_0 = true;
	public Transform YG_1;
	public Transform YG_2;
	/// <summary>
	/// Radius, in screen-width units, of the area around a pad centre where a touch is claimed or
	/// kept.
	/// </summary>
	private float YG_FW = 0.25f;
	/// <summary>
	/// Pad centres in viewport coordinates: the left pad is 17% across and the right pad 83%
	/// across, both a quarter of the way up.
	/// </summary>
	public Vector3 m_1;
	public Vector3 m_2;
	public float rx1 = 0.1f;
	public float ry1 = 0.1f;
	public float rx2 = 0.1f;
	public float ry2 = 0.1f;
	private bool YG1;
	private bool YG2;
	public float dist1;
	public float dist2;
	private Vector3 pos1_1;
	private Vector3 pos1_2;
	private Vector3 pos2_1;
	private Vector3 pos2_2;
	public Transform YG1_Light;
	public Transform YG2_Light;
	public bool YG1_Light_0;
	public bool YG2_Light_0;
	/// <summary>
	/// SS1 and SS2 lock a pad once its touch leaves the pad area, so that touch is ignored until it
	/// ends. SS3 latches once the right-pad touch has gone past the 0.1 circle, which stops the
	/// centre tap from firing.
	/// </summary>
	private bool SS1;
	private bool SS2;
	private bool SS3;
	/// <summary>
	/// Countdown before input is read again. With 0.001 as the reload, any normal frame time drives
	/// it below zero, so input runs every frame.
	/// </summary>
	private float up_time1 = 0.001f;
	private float up_time0 = 0.001f;
	private int jjj;
	public bool YG2_Item;
	public bool YG2_Down_0;
	public float YG2_Down_time;
	/// <summary>
	/// ZDMZ_JD0 holds the right-pad offset where the press began. ZDMZ_JD2 is 180 while drift from
	/// that point is still being checked and 30 once the touch has moved 0.025 or more.
	/// </summary>
	public Vector2 ZDMZ_JD0;
	public int ZDMZ_JD2;
	public float ZDMZ_FW;
	public float light_speed = 0.6f;
	/// <summary>
	/// Pulse direction for Button_Light: 0 brightens and grows, 1 dims and shrinks. A single field
	/// serves both lights.
	/// </summary>
	private int light_0;

	void Awake()
	{
		Instance = this;
	}
	public void Start () 
	{
		BL = (float)Screen.height / (float)Screen.width;
		Screen_bl_w = 960f / Screen.width;

		
		YG_FW = 0.25f;
		
		touch_1 = 4;
		touch_2 = 4;
		
		// Touch mode needs a Main-tagged object and an unpaused game at start; otherwise the
		// desktop path runs for the whole session.
		if(GameObject.FindWithTag("Main") && Main.Instance.Main_Pause == false)
		{
			YG_Touch = true;
		}

		// YG_Start reads Screen_bl_w, so it has to run after that is set above.
		YG_Start(YG_A, YG_1, YG1_Light);
		YG_Start(YG_B, YG_2, YG2_Light);

		m_1 = new Vector3(0.17f, 0.25f, 0);
		m_2 = new Vector3(0.83f, 0.25f, 0);

		// These stay at the origin, so every distance measured from them is just the length of the
		// offset from the pad centre.
		pos1_1 = new Vector3(0, 0, 0);
		pos2_1 = new Vector3(0, 0, 0);

		Input.multiTouchEnabled = true;
	}

	public void initYG()
	{
		m_1 = new Vector3(0.17f, 0.25f, 0);
		m_2 = new Vector3(0.83f, 0.25f, 0);
		
		YG_A.position = m_1;
		YG_B.position = m_2;
		
		Input.multiTouchEnabled = true;
	}

	private void YG_Start(Transform pad, Transform padBase, Transform light)
	{
		// Sizes scale with the screen. For example, on 1920x1080 with Screen_bl_w 0.5, the knob
		// becomes 0.135 by 0.24 and the base 0.193 by 0.343.
		pad.transform.localScale = new Vector3((Screen.height/4000f)*Screen_bl_w, (Screen.width/4000f)*Screen_bl_w, 0);
		padBase.localScale = new Vector3((Screen.height/2800f)*Screen_bl_w, (Screen.width/2800f)*Screen_bl_w, 0);
		// Both lights start fully opaque and take the colour channels of YG1_Light.
		light.guiTexture.color = new Color(YG1_Light.guiTexture.color.r, YG1_Light.guiTexture.color.g, YG1_Light.guiTexture.color.b, 1);
	}
	private void MobileInput()
	{
		if(Input.touchCount>0)
		{
			// Only the first two touches are examined, so a third finger never drives a pad.
			for(int ij = 0; ij < 2 && ij < Input.touchCount; ij = ij + 1)
			{
				if(SS1 == false)
				{

					// Any touch within YG_FW of the left centre claims the pad by recording its
					// index, in any phase rather than only at Began.
					if(FW(pos1_1, ij, m_1, YG_FW) == true)
					{
						jjj = 1;
						touch_1 = ij;
						if(Input.touches[ij].phase == TouchPhase.Began)
						{
							// Inside 0.1 the knob follows the finger, and its x is clamped by rx1
							// = sqrt(|0.01 - dy²|). For dy 0.06 that gives sqrt(0.0064) = 0.08,
							// and y is clamped to ry1 either side.
							if(Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(Input.touches[touch_1].position.x/Screen.width-m_1.x, (Input.touches[touch_1].position.y/Screen.height-m_1.y)*BL)) <= 0.1f)
							{
								rx1 = ZS1(0.01f-ZS1(Input.touches[touch_1].position.y/Screen.height-m_1.y)*ZS1(Input.touches[touch_1].position.y/Screen.height-m_1.y));
								if(rx1 != 0)
								{
									rx1 = ZS1(Mathf.Sqrt(rx1));
								}
								YG_A.transform.position = new Vector3(Mathf.Max(Mathf.Min(Input.touches[touch_1].position.x/Screen.width, m_1.x+rx1*BL), m_1.x-rx1*BL), Mathf.Max(Mathf.Min(Input.touches[touch_1].position.y/Screen.height, m_1.y+ry1), m_1.y-ry1), 30);
							}
							else
							{
								// Farther out, the knob sits on the rim in the finger's direction
								// via JS, with y divided by BL to turn it back into viewport
								// units.
								YG_A.transform.position = new Vector3(m_1.x+JS(Input.touches[touch_1].position.x, Input.touches[touch_1].position.y).x, m_1.y+JS(Input.touches[touch_1].position.x, Input.touches[touch_1].position.y).y/BL, YG_A.transform.position.z);
							}
							
							YG1_Light_0 = true;
							YG1 = true;
							if(YG1_0)
							{
								YG1_0 = false;
							}
						}
					}
					jjj = 2;
					// Phase handling runs on every loop pass, so with two touches MobileInput1 can
					// run twice in one frame.
					if(touch_1 == 0)
					{
						if(SS1 == false)
						{
							MobileInput1(0);
						}
					}
					if(touch_1 == 1)
					{
						if(SS1 == false)
						{
							MobileInput1(1);
						}
					}
				}
				else
				{
					// While locked, the pad waits for its touch to end, then clears the lock and
					// releases the claim.
					if(Input.touches[touch_1].phase == TouchPhase.Ended && Input.touches[touch_1].phase != TouchPhase.Canceled)
					{
						YG_A.transform.position = m_1;
						YG1_Light_0 = false;
						YG1_0 = true;
						SS1 = false;
						touch_1 = 4;
					}
				}
				// YG2_Item keeps the right pad from claiming touches while it is set.
				if(SS2 == false && YG2_Item == false)
				{
					if(FW(pos2_1, ij, m_2, YG_FW) == true)
					{
						touch_2 = ij;
						if(Input.touches[ij].phase == TouchPhase.Began)
						{
							// A new press on the right pad fires at once by switching the tank to
							// Shoot and calling Fire_Shoot, and starts the hold timer.
							YG2_Down_0 = true;
							Main.Instance.Main_Player_Tank0.tankState = TankState.Shoot;
							Main.Instance.Main_Player_Tank0.Fire_Shoot();

							// The press start offset is kept so MobileInput2 can measure drift
							// from it.
							ZDMZ_JD0 = new Vector2(Input.touches[touch_2].position.x/Screen.width-m_2.x, (Input.touches[touch_2].position.y/Screen.height-m_2.y)*BL);
							ZDMZ_JD2 = 180;

							if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[touch_2].position.x/Screen.width-m_2.x, (Input.touches[touch_2].position.y/Screen.height-m_2.y)*BL)) <= 0.025f)
							{
								Touch_Fire = true;
							}
							else if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[touch_2].position.x/Screen.width-m_2.x, (Input.touches[touch_2].position.y/Screen.height-m_2.y)*BL)) <= 0.1f)
							{
								rx1 = ZS1(0.01f-ZS1(Input.touches[touch_2].position.y/Screen.height-m_2.y)*ZS1(Input.touches[touch_2].position.y/Screen.height-m_2.y));
								if(rx1 != 0)
								{
									rx1 = ZS1(Mathf.Sqrt(rx1));
								}
							}
							
							YG2_Light_0 = true;
							YG2 = true;
							if(YG2_0)
							{
								YG2_0 = false;
							}
						}
					}
					if(touch_2 == 0)
					{
						
						MobileInput2(0);
						
					}
					if(touch_2 == 1)
					{
						
						MobileInput2(1);
						
					}
				}
				else
				{
					// The claimed index can outlast the touch, so it is range-checked before
					// Input.touches is indexed.
					if(touch_2 < Input.touchCount && Input.touches[touch_2].phase == TouchPhase.Ended && Input.touches[touch_2].phase != TouchPhase.Canceled)
					{
						YG_B.transform.position = m_2;
						YG2_Light_0 = false;
						YG2_Down_0 = false;
						YG2_0 = true;
						SS2 = false;
						touch_2 = 4;
					}
				}
			}
		}
	}

	/// <summary>
	/// Measures the touch's offset from m_0 in screen-width units, from pos. For example, a touch
	/// at viewport (0.27, 0.25) gives 0.1 against m_1, which is inside 0.25.
	/// </summary>
	private bool FW(Vector3 pos, int touch, Vector3 m_0, float range)
	{
		if(Vector2.Distance(new Vector2(pos.x, pos.y), new Vector2(Input.touches[touch].position.x/Screen.width-m_0.x, (Input.touches[touch].position.y/Screen.height-m_0.y)*BL)) <= range)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Handles the left pad's claimed touch by phase. Moved repositions the knob. Moved, Stationary
	/// or Canceled outside YG_FW recentres it and sets SS1, and Ended releases the pad.
	/// </summary>
	void MobileInput1(int t1)
	{
		jjj = 3;
		jjj = 4;
		if(SS1 == false && Input.touches[t1].phase == TouchPhase.Moved)
		{
			if(Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(Input.touches[t1].position.x/Screen.width-m_1.x, (Input.touches[t1].position.y/Screen.height-m_1.y)*BL)) <= YG_FW)
			{
				jjj = 8;
				YG1_Light_0 = true;
				YG1 = true;

				rx1 = ZS1(0.01f-ZS1(Input.touches[t1].position.y/Screen.height-m_1.y)*ZS1(Input.touches[t1].position.y/Screen.height-m_1.y));
				if(rx1 != 0)
				{
					rx1 = ZS1(Mathf.Sqrt(rx1));
				}
				
				if(Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(Input.touches[t1].position.x/Screen.width-m_1.x, (Input.touches[t1].position.y/Screen.height-m_1.y)*BL)) <= 0.1f)
				{
					jjj = 9;
					// Steps from the centre toward the finger by at most 0.1 viewport units, so
					// the knob tracks the finger inside the circle.
					Vector2 ball_pos = Vector2.MoveTowards(new Vector2(m_1.x,m_1.y), new Vector2(Input.touches[t1].position.x/Screen.width, Input.touches[t1].position.y/Screen.height), 0.1f);
					YG_A.transform.position = new Vector3(ball_pos.x, ball_pos.y, YG_A.transform.position.z);
					jjj = 10;
				}
				else
				{
					jjj = 11;
					YG_A.transform.position = new Vector3(m_1.x+JS(Input.touches[t1].position.x, Input.touches[t1].position.y).x, m_1.y+JS(Input.touches[t1].position.x, Input.touches[t1].position.y).y/BL, YG_A.transform.position.z);
				}
			}
			else
			{
				jjj = 12;
				YG_A.transform.position = m_1;
				YG1_Light_0 = false;
				SS1 = true;
				YG1_0 = true;
			}
		}
		// A Stationary or Canceled touch inside range only keeps the light on; the knob stays
		// where it was last placed.
		if(SS1 == false && Input.touches[t1].phase == TouchPhase.Stationary)
		{

			if(Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(Input.touches[t1].position.x/Screen.width-m_1.x, (Input.touches[t1].position.y/Screen.height-m_1.y)*BL)) <= YG_FW)
			{
				YG1 = true;
				YG1_Light_0 = true;
			}else
			{
				YG_A.transform.position = m_1;
				YG1_Light_0 = false;
				SS1 = true;
				YG1_0 = true;
			}
		}
		if(SS1 == false && Input.touches[t1].phase == TouchPhase.Canceled)
		{
			if(Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(Input.touches[t1].position.x/Screen.width-m_1.x, (Input.touches[t1].position.y/Screen.height-m_1.y)*BL)) <= YG_FW)
			{
				YG1 = true;
				YG1_Light_0 = true;
			}
			else
			{
				YG_A.transform.position = m_1;
				YG1_Light_0 = false;
				SS1 = true;
				YG1_0 = true;
			}
		}
		// Ended resets the pad whether or not SS1 is set, and puts the claim back to 4.
		if(Input.touches[t1].phase == TouchPhase.Ended && Input.touches[t1].phase != TouchPhase.Canceled)
		{
			YG_A.transform.position = m_1;
			YG1_Light_0 = false;
			YG1_0 = true;
			SS1 = false;
			touch_1 = 4;
		}
	}
	
	void MobileInput2(int t2)
	{
		if(SS2 == false && Input.touches[t2].phase == TouchPhase.Moved)
		{
			// Drift is only checked until the first move of 0.025 or more. After that, ZDMZ_JD2 is
			// 30 and pressAndNoMove stays false for the rest of the press.
			if(ZDMZ_JD2 == 180)
			{
				
				ZDMZ_FW = Vector2.Distance(ZDMZ_JD0,new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL));
				if(ZDMZ_FW < 0.025f)
				{
					pressAndNoMove = true;
				}
				else
				{
					pressAndNoMove = false;
					ZDMZ_JD2 = 30;
				}
			}
			// In challenge mission 10001, a press that has not drifted re-enables firing.
			if(Challenge.Instance.Challenge_MinMission == 10001)
			{
				if(pressAndNoMove == true)
				{
					Main.Instance.Main_Player_Tank0.Cannot_Fire = false;
				}
			}

			if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= YG_FW)
			{
				YG2_Light_0 = true;
				YG2 = true;
				// Fires on each Moved frame while the finger is within 0.04 and has not yet left
				// the 0.1 circle.
				if(SS3==false && Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= 0.04f)
				{
					Touch_Fire = true;
					Main.Instance.Main_Player_Tank0.Fire();
				}
				else if(SS3==true && Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= 0.05f)
				{
					Vector2 ball_pos2 = Vector2.MoveTowards(new Vector2(m_2.x,m_2.y), new Vector2(Input.touches[t2].position.x/Screen.width, Input.touches[t2].position.y/Screen.height), 0.1f);
					YG_B.transform.position = new Vector3(ball_pos2.x, ball_pos2.y, YG_B.transform.position.z);
				}
				else if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= 0.1f)
				{
					Vector2 ball_pos2 = Vector2.MoveTowards(new Vector2(m_2.x,m_2.y), new Vector2(Input.touches[t2].position.x/Screen.width, Input.touches[t2].position.y/Screen.height), 0.1f);
					YG_B.transform.position = new Vector3(ball_pos2.x, ball_pos2.y, YG_B.transform.position.z);
				}
				else
				{
					// Leaving the 0.1 circle latches SS3 and pins the knob to the rim through JS2.
					SS3=true;
					YG_B.transform.position = new Vector3(m_2.x+JS2(Input.touches[t2].position.x, Input.touches[t2].position.y).x, m_2.y+JS2(Input.touches[t2].position.x, Input.touches[t2].position.y).y/BL, YG_B.transform.position.z);
				}
			}
			else
			{
				YG_B.transform.position = m_2;
				YG2_Light_0 = false;
				SS2 = true;
				YG2_0 = true;
			}
		}
		// Holding still sets pressAndNoMove, whatever the earlier drift was.
		if(SS2 == false && Input.touches[t2].phase == TouchPhase.Stationary)
		{pressAndNoMove = true;
			if(Challenge.Instance.Challenge_MinMission == 10001)
			{
				if(pressAndNoMove == true)
				{
					Main.Instance.Main_Player_Tank0.Cannot_Fire = false;
				}
			}
			if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= YG_FW)
			{
				YG2 = true;
				YG2_Light_0 = true;
			}
			else if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= 0.03f)
			{
				YG2 = true;
				YG2_Light_0 = true;
			}
			else
			{
				YG_B.transform.position = m_2;
				YG2_Light_0 = false;
				SS2 = true;
				YG2_0 = true;
				
			}
		}
		if(SS2 == false && Input.touches[t2].phase == TouchPhase.Canceled)
		{	pressAndNoMove = false;
			if(Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(Input.touches[t2].position.x/Screen.width-m_2.x, (Input.touches[t2].position.y/Screen.height-m_2.y)*BL)) <= YG_FW)
			{
				YG2 = true;
				YG2_Light_0 = true;
			}
			else
			{
				YG_B.transform.position = m_2;
				YG2_Light_0 = false;
				SS2 = true;
				YG2_0 = true;
			}
		}
		// Release clears all right-pad state, including drift tracking and SS3, so the next press
		// starts fresh. YG2_Down_time is left as it is.
		if(Input.touches[t2].phase == TouchPhase.Ended && Input.touches[t2].phase != TouchPhase.Canceled)
		{pressAndNoMove = false;
			YG_B.transform.position = m_2;
			Touch_Fire = false;
			YG2_Light_0 = false;
			YG2_Down_0 = false;
			ZDMZ_JD2 = 180;
			SS3 = false;
			YG2_0 = true;
			SS2 = false;
			touch_2 = 4;
		}
	}
	
	void Update () 
	{
		if(YG2_Down_0 == true)
		{
			YG2_Down_time = YG2_Down_time + Time.deltaTime;
		}
		
		// The lights update every frame, outside the input countdown.
		Button_Light(YG1_Light_0, YG1_Light);
		Button_Light(YG2_Light_0, YG2_Light);
		
		
		up_time1 = up_time1 - Time.deltaTime;
		if(up_time1 < 0)
		{
			if(YG_Touch == true)
			{
				// A time scale of zero, meaning paused, skips touch input.
				if(Time.timeScale != 0)
				{
					MobileInput();
				}
			}else
			{
				pos1_2 = new Vector3(Input.mousePosition.x/Screen.width-m_1.x, (Input.mousePosition.y/Screen.height-m_1.y)*BL, 0);
				pos2_2 = new Vector3(Input.mousePosition.x/Screen.width-m_2.x, (Input.mousePosition.y/Screen.height-m_2.y)*BL, 0);
				// The dist1 and dist2 passed here come from the previous pass, because they are
				// recomputed just below.
				DesktopInput1(YG_A, m_1, dist1, YG1_Light_0, YG1_0, 1);
				DesktopInput1(YG_B, m_2, dist2, YG2_Light_0, YG2_0, 2);
				
				// On the desktop path firing is re-enabled on every pass.
				Main.Instance.Main_Player_Tank0.Cannot_Fire = false;
				
			
			}
			dist1 = Vector2.Distance(new Vector2(pos1_1.x, pos1_1.y), new Vector2(pos1_2.x, pos1_2.y));
			dist2 = Vector2.Distance(new Vector2(pos2_1.x, pos2_1.y), new Vector2(pos2_2.x, pos2_2.y));
			up_time1 = up_time0;
		}
	}

	/// <summary>
	/// Gives the point at radius r = 0.1*960/W in the direction of (dx, dy) from the left centre: y
	/// is r*|dy|/length with dy's sign, and x is dx*y/dy. For example, at W 960 with dx 0.3 and dy
	/// 0.4, check is 0.01/1.5625 = 0.0064, so y is 0.08 and x is 0.06.
	/// </summary>
	private Vector2 JS(float touch_x1, float touch_y1)
	{
		Vector2 xs = new Vector2(0, 0);
		float dx = touch_x1/Screen.width-m_1.x;
		float dy = touch_y1/Screen.height-m_1.y;
		
		// When dy is exactly zero the result stays (0,0), so a touch level with the centre leaves
		// the knob at the centre.
		if(dy != 0)
		{
			float check = 1 + (dx*dx)/(dy*dy);
			check = (0.1f*(960f/Screen.width))*(0.1f*(960f/Screen.width))/check;
			
			if(dy > 0)
			{
				xs.y = Mathf.Sqrt(check);
			}else
			{
				xs.y = -Mathf.Sqrt(check);
			}
			
			xs.x = (dx*xs.y)/dy;
		}
		
		return xs;
	}

	/// <summary>
	/// Same calculation as JS, but measured from the right pad centre.
	/// </summary>
	private Vector2 JS2(float touch_x1, float touch_y1)
	{
		Vector2 xs = new Vector2(0, 0);
		float dx = touch_x1/Screen.width-m_2.x;
		float dy = touch_y1/Screen.height-m_2.y;
		
		if(dy != 0)
		{
			float check = 1 + (dx*dx)/(dy*dy);
			check = (0.1f*(960f/Screen.width))*(0.1f*(960f/Screen.width))/check;
			
			if(dy > 0)
			{
				xs.y = Mathf.Sqrt(check);
			}else
			{
				xs.y = -Mathf.Sqrt(check);
			}
			
			xs.x = (dx*xs.y)/dy;
		}
		
		return xs;
	}
	
	/// <summary>
	/// Clamps the knob near the centre, lets a mouse drag move it, and, for the left pad only, sets
	/// it from the keyboard.
	/// </summary>
	void DesktopInput1(Transform pad, Vector3 center, float dist, bool lightOn, bool reset, int index)
	{
		ZDMZ_JD2 = 180;

		rx1 = ZS1(0.01f-ZS1(pad.transform.position.y-center.y)*ZS1(pad.transform.position.y-center.y));
		if(rx1 != 0)
		{
			rx1 = ZS1(Mathf.Sqrt(rx1));
		}
		pad.transform.position = new Vector3(Mathf.Max(Mathf.Min(pad.transform.position.x, center.x+rx1), center.x-rx1), Mathf.Max(Mathf.Min(pad.transform.position.y, center.y+ry1), center.y-ry1), 30);
		float mouse_wheel = Input.GetAxis("Mouse X");
		float mouse_wheel2 = Input.GetAxis("Mouse Y");

		// Any mouse motion either drags the knob, when the left button is held and the previous
		// distance is within 0.2, or sends it back to the centre.
		if(mouse_wheel != 0 || mouse_wheel2 != 0)
		{
			if(Input.GetMouseButton(0) && dist <= 0.2f)
			{
				if(index == 1)
				{
					YG1_Light_0 = true;
				}
				if(index == 2)
				{
					YG2_Light_0 = true;
				}
				if(reset)
				{
					reset = false;
				}
				// Moves by the mouse axes scaled by frame time, then clamps again below.
				pad.transform.Translate(new Vector3(mouse_wheel * Time.deltaTime, mouse_wheel2 * Time.deltaTime, 0));

				rx1 = ZS1(0.01f-ZS1(pad.transform.position.y-center.y)*ZS1(pad.transform.position.y-center.y));
				if(rx1 != 0)
				{
					rx1 = ZS1(Mathf.Sqrt(rx1));
				}
				pad.transform.position = new Vector3(Mathf.Max(Mathf.Min(pad.transform.position.x, center.x+rx1*BL), center.x-rx1*BL), Mathf.Max(Mathf.Min(pad.transform.position.y, center.y+ry1), center.y-ry1), 30);
			}
			else
			{
				pad.transform.position = center;
				reset = true;
				if(index == 1)
				{
					YG1_Light_0 = false;
				}
				if(index == 2)
				{
					YG2_Light_0 = false;
				}
			}
		}
		float ss = 0.1f;
		// Only the pad left of mid-screen reads keys. It is recentred on every call first, so the
		// keys override mouse placement and releasing them returns it to the centre.
		if(center.x < 0.5f)
		{
			pad.transform.position = new Vector3(center.x, center.y, pad.position.z);
			// Two keys offset each axis by 0.1 and a single key offsets one axis by 0.13. For
			// example, W with A puts the left knob at (0.07, 0.35).
			if(Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
			{
				pad.transform.position = new Vector3(center.x-ss, center.y+ss, pad.position.z);
			}else if(Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
			{
				pad.transform.position = new Vector3(center.x+ss, center.y+ss, pad.position.z);
			}else if(Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
			{
				pad.transform.position = new Vector3(center.x-ss, center.y-ss, pad.position.z);
			}else if(Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
			{
				pad.transform.position = new Vector3(center.x+ss, center.y-ss, pad.position.z);
			}else if(Input.GetKey(KeyCode.W))
			{
				pad.transform.position = new Vector3(center.x, center.y+ss*1.3f, pad.position.z);
			}else if(Input.GetKey(KeyCode.S))
			{
				pad.transform.position = new Vector3(center.x, center.y-ss*1.3f, pad.position.z);
			}else if(Input.GetKey(KeyCode.A))
			{
				pad.transform.position = new Vector3(center.x-ss*1.3f, center.y, pad.position.z);
			}else if(Input.GetKey(KeyCode.D))
			{
				pad.transform.position = new Vector3(center.x+ss*1.3f, center.y, pad.position.z);
			}
			// J fires the same way as a new right-pad press.
			if(Input.GetKey(KeyCode.J))
			{
				Main.Instance.Main_Player_Tank0.tankState = TankState.Shoot;
				Main.Instance.Main_Player_Tank0.Fire_Shoot();
			}
		}
		
		
		
	}

	/// <summary>
	/// While off, the light fades by 0.08 alpha per call until alpha is no longer above zero. While
	/// on, it pulses.
	/// </summary>
	void Button_Light(bool on, Transform light)
	{
		if(on == false && light.guiTexture.color.a > 0)
		{
			light.guiTexture.color = new Color(light.guiTexture.color.r, light.guiTexture.color.g, light.guiTexture.color.b, light.guiTexture.color.a - 0.08f);
		}
		if(on == true)
		{
			// Direction flips to dimming above 0.8 and to brightening below 0.2; in between it
			// keeps going the same way. At 0.71 alpha per second a half cycle takes about 0.85 s,
			// and scale moves between 1.4 and 1.9.
			if(light.guiTexture.color.a > 0.8f)
			{
				light_0 = 1;
			}else if(light.guiTexture.color.a < 0.2f)
			{
				light_0 = 0;
			}
			
			if(light_0 == 0)
			{
				light.guiTexture.color = new Color(light.guiTexture.color.r, light.guiTexture.color.g, light.guiTexture.color.b, light.guiTexture.color.a + 0.71f*Time.deltaTime);
				light.localScale = new Vector3(Mathf.Min(light.localScale.x + light_speed*Time.deltaTime, 1.9f), Mathf.Min(light.localScale.y + light_speed*Time.deltaTime, 1.9f), 0);
			}
			else if(light_0 == 1)
			{
				light.guiTexture.color = new Color(light.guiTexture.color.r, light.guiTexture.color.g, light.guiTexture.color.b, light.guiTexture.color.a - 0.71f*Time.deltaTime);
				light.localScale = new Vector3(Mathf.Max(light.localScale.x - light_speed*Time.deltaTime, 1.4f), Mathf.Max(light.localScale.y - light_speed*Time.deltaTime, 1.4f), 0);
			}
		}
	}

	/// <summary>
	/// Absolute value, used for the rim clamp width.
	/// </summary>
	private float ZS1(float x)
	{
		
		if(x >= 0)
		{
			return x;
		}
		return -x;
	}
}
