/*
 * Runs a step-by-step tutorial driven by the integer state Learn_ZT. Each press of Learn_Button
 * advances the state, clears the four text lines so they fade in again, and runs one-off setup for
 * the new step, while the switch in Update writes that step's text and fades the dialog panels.
 * The movement lesson counts down in RW_Move_Num through repeated public RW_Move calls, which move
 * the Learn_Boss_Begin marker and, once the count is used up, jump to state 3. The firing lesson
 * waits in state 5 until RW_Fire_Num reaches zero, and reaching state 8 saves progress and starts
 * a normal fight through MessageManager.
 */
using UnityEngine;
public class Learn : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the most recently awakened Learn is the one other scripts reach.
	/// </summary>
	public static Learn Instance;
	public GUIText[] Learn_Text = new GUIText[4];
	/// <summary>
	/// Tutorial step, 0 to 8; state 3 is set directly by RW_Move, state 6 by the state 5 check, and
	/// every other step comes from a button press.
	/// </summary>
	public int Learn_ZT;
	public GUITexture Learn_Back;
	public GUITexture Learn_Girl;
	public GUITexture Learn_Text_Back;
	public GUIText Learn_Button_Text;
	public MY_Button Learn_Button;
	public GUITexture Learn_Button_BMP;
	public Boss_Begin Learn_Boss_Begin;
	/// <summary>
	/// Starts at 3 and is decremented once per RW_Move call; RW_Move picks its branch by this
	/// value.
	/// </summary>
	public int RW_Move_Num;
	/// <summary>
	/// Starts at 3; state 5 moves on to state 6 once this is zero or less, and Kill_Learn_Tank
	/// reads it for its message.
	/// </summary>
	public int RW_Fire_Num;
	private Vector3 Player_Pos0;
	/// <summary>
	/// Delay, in seconds, between the second text line becoming fully opaque and the button
	/// appearing; reset to 0.5 on every step.
	/// </summary>
	private float button_time;

	void Awake () {
		Instance = this;
	}
	
	void Start () {
		// All four joystick objects start hidden; YG_1 and YG_A come back at state 2, YG_2 and
		// YG_B at state 5.
		Touch0.Instance.YG_1.gameObject.SetActive (false);
		Touch0.Instance.YG_2.gameObject.SetActive (false);
		Touch0.Instance.YG_A.gameObject.SetActive (false);
		Touch0.Instance.YG_B.gameObject.SetActive (false);
		// Firing stays blocked until state 5 clears this flag.
		Main.Instance.Main_Player_Tank0.Cannot_Fire = true;
		
		Destroy (ExitGame.Instance.gameObject);
		Destroy (PauseGame.Instance.gameObject);
		RW_Move_Num = 3;
		RW_Fire_Num = 3;
		// Screen aspect ratio; the girl's x scale is multiplied by 1.6 divided by it, so at 16:9
		// (about 1.78) the width becomes about 0.9 of its set value.
		float bl2 = (float)Screen.width / (float)Screen.height;
		Learn_Girl.transform.localScale = new Vector3 (Learn_Girl.transform.localScale.x * 1.6f / bl2, Learn_Girl.transform.localScale.y, Learn_Girl.transform.localScale.z);
		// A y scale of 0 collapses the button until Update raises Button_pos0 once the text has
		// faded in.
		Learn_Button.transform.localScale = new Vector3 (Learn_Button.transform.localScale.x, 0, Learn_Button.transform.localScale.z);
		Learn_Button_Text.text = string.Empty;
		Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, 0);
		Learn_Button_Text.color = new Color (Learn_Button_Text.color.r, Learn_Button_Text.color.g, Learn_Button_Text.color.b, 0);
		Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, 0.3f);
		Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, Learn_Girl.color.a);
		Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, Learn_Text_Back.color.a);
		Learn_Button_Text.color = new Color (Learn_Button_Text.color.r, Learn_Button_Text.color.g, Learn_Button_Text.color.b, Learn_Button_Text.color.a);
		Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, Learn_Button_BMP.color.a);
		// The four text lines start at the background's alpha of 0.3 rather than 0, so the first
		// fade-in is shorter.
		Learn_Text [0].color = new Color (Learn_Text [0].color.r, Learn_Text [0].color.g, Learn_Text [0].color.b, Learn_Back.color.a);
		Learn_Text [1].color = new Color (Learn_Text [1].color.r, Learn_Text [1].color.g, Learn_Text [1].color.b, Learn_Back.color.a);
		Learn_Text [2].color = new Color (Learn_Text [2].color.r, Learn_Text [2].color.g, Learn_Text [2].color.b, Learn_Back.color.a);
		Learn_Text [3].color = new Color (Learn_Text [3].color.r, Learn_Text [3].color.g, Learn_Text [3].color.b, Learn_Back.color.a);
		button_time = 0.5f;
	}
	
	/// <summary>
	/// Shows the count of targets hit as 4 minus RW_Fire_Num, for example 1 when RW_Fire_Num is
	/// still 3; this method does not change RW_Fire_Num itself.
	/// </summary>
	public void Kill_Learn_Tank()
	{
		int c = (4 - RW_Fire_Num);
		TX_Manage.Instance.Tank_Hit_TS(Main.Instance.Main_Player_Tank0.tank_Mass, "攻击训练完成×" + c + "！", 4);
	}
	
	// Update is called once per frame
	void Update () {
		// Cleared on every frame while this component updates.
		Girl_Talk.Instance.Girl_Talk_0 = false;
		// A value of 2 is taken as a completed press; it is reset to 0 at once, so one press
		// advances the state only one step.
		if (Learn_Button.MY_Button_0 == 2) {
			Learn_Button.MY_Button_0 = 0;
			// The increment happens before the checks below, so each check tests the step being
			// entered, not the one being left.
			Learn_ZT ++;
			for(int i = 0; i < 4; i ++)
			{
				Learn_Text [i].color = new Color (Learn_Text [i].color.r, Learn_Text [i].color.g, Learn_Text [i].color.b, 0);
			}
			// Puts the button's y back to 0 so it is hidden again until the new text has faded in.
			Learn_Button.Button_pos0 = new Vector3 (Learn_Button.transform.localScale.x, 0, Learn_Button.transform.localScale.z);
			Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, 0);
			Learn_Button_Text.text = string.Empty;
			button_time = 0.5f;
			// Entering state 1 makes the first RW_Move call, which only places the marker 3 units
			// ahead on z; the guard stops it from running again once the count has dropped.
			if(Learn_ZT == 1 && RW_Move_Num == 3)
			{
				RW_Move();
			}
			if(Learn_ZT == 2)
			{
				Touch0.Instance.YG_1.gameObject.SetActive (true);
				Touch0.Instance.YG_A.gameObject.SetActive (true);
				// At state 2 the player gets the movement joystick and is moved to the first spawn
				// point.
				Main.Instance.Main_Player_Tank0.transform.position = NewBornManage.Instance.NewBorn_Place[0].transform.position;
			}
			if(Learn_ZT == 5)
			{
				// At state 5 firing is unlocked, the fire controls are shown, the player is moved
				// back to the spawn point and the AI adds the practice enemies.
				Main.Instance.Main_Player_Tank0.Cannot_Fire = false;
				Touch0.Instance.YG_2.gameObject.SetActive (true);
				Touch0.Instance.YG_B.gameObject.SetActive (true);
				Main.Instance.Main_Player_Tank0.transform.position = NewBornManage.Instance.NewBorn_Place[0].transform.position;
				AI.Instance.Learn_AI_ADD ();
			}
			if(Learn_ZT == 8)
			{
				// Records that the first challenge mission is unlocked and saves it before
				// starting the fight with the four bag slots.
				Main.Instance.Main_Gamedata.gameData.Data_Challenge_MinMission = 1;
				Main.Instance.Main_Gamedata.Save ();
				MessageManager.Instance.Send_FightBegin0 ("Normal", Main.Instance.Main_Gamedata.gameData.Data_Challenge_MinMission, 10, 
				                                                         Main.Instance.Main_Gamedata.gameData.User_Bag_Box[0], Main.Instance.Main_Gamedata.gameData.User_Bag_Box[1], 
				                                                         Main.Instance.Main_Gamedata.gameData.User_Bag_Box[2], Main.Instance.Main_Gamedata.gameData.User_Bag_Box[3]);
			}
		}
		Learn_Text [0].color = new Color (Learn_Text [0].color.r, Learn_Text [0].color.g, Learn_Text [0].color.b, Mathf.Min (1, Learn_Text [0].color.a + 1.5f * Time.deltaTime));
		if (Learn_Text [0].color.a >= 1) {
			Learn_Text [1].color = new Color (Learn_Text [1].color.r, Learn_Text [1].color.g, Learn_Text [1].color.b, Mathf.Min (1, Learn_Text [1].color.a + 1.2f * Time.deltaTime));
			Learn_Text [2].color = new Color (Learn_Text [2].color.r, Learn_Text [2].color.g, Learn_Text [2].color.b, Mathf.Min (1, Learn_Text [2].color.a + 1.2f * Time.deltaTime));
			Learn_Text [3].color = new Color (Learn_Text [3].color.r, Learn_Text [3].color.g, Learn_Text [3].color.b, Mathf.Min (1, Learn_Text [3].color.a + 1.2f * Time.deltaTime));
		}
		if (Learn_Text [1].color.a >= 1) {
			button_time -= Time.deltaTime;
			// Runs again on every later frame, so the button alpha keeps rising to 1 while its
			// label is written each frame.
			if(button_time <= 0)
			{
				Learn_Button.Button_pos0 = new Vector3 (Learn_Button.transform.localScale.x, 0.1f, Learn_Button.transform.localScale.z);
				Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, Mathf.Min (1, Learn_Button_BMP.color.a + 1.2f * Time.deltaTime));
				Learn_Button_Text.text = "我明白了";
				Learn_Button_Text.color = new Color (Learn_Button_Text.color.r, Learn_Button_Text.color.g, Learn_Button_Text.color.b, Mathf.Min (1, Learn_Button_Text.color.a + 1.2f * Time.deltaTime));
			}
			
		}
		
		// Steps 2 and 5 hide the dialog while the player acts; steps 3, 6 and 7 restore the panels
		// at full opacity before showing their text.
		switch (Learn_ZT) {
		case 0:
			Learn_Text[0].text = "欢迎进入初级教程！"; 
			Learn_Text[1].text = "长官，在进入战斗前，让我们对"; 
			Learn_Text[2].text = "战车的基本操作进行一下了解。"; 
			Learn_Text[3].text = string.Empty; 
			break;
		case 1:
			Learn_Text[0].text = "教程一：坦克的移动"; 
			Learn_Text[1].text = "拖动左侧摇杆进行移动，现在让"; 
			Learn_Text[2].text = "我们行驶到指定地点去"; 
			Learn_Text[3].text = string.Empty; 
			break;
		case 2:
			// At 0.8 per second the background drops from 0.3 to 0 in about 0.375 seconds, and the
			// text panel drops from 1 at 2.5 per second in 0.4 seconds.
			Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, Mathf.Max (0, Learn_Girl.color.a - 0.8f * Time.deltaTime));
			Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, Mathf.Max (0, Learn_Text_Back.color.a - 2.5f * Time.deltaTime));
			Learn_Button_Text.color = new Color (Learn_Button_Text.color.r, Learn_Button_Text.color.g, Learn_Button_Text.color.b, Mathf.Max (0, Learn_Button_Text.color.a - 0.8f * Time.deltaTime));
			Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, Mathf.Max (0, Learn_Button_BMP.color.a - 0.8f * Time.deltaTime));
			// Text alpha is taken from the background's alpha rather than its own, so the lines
			// follow the background down to 0.
			Learn_Text [0].color = new Color (Learn_Text [0].color.r, Learn_Text [0].color.g, Learn_Text [0].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [1].color = new Color (Learn_Text [1].color.r, Learn_Text [1].color.g, Learn_Text [1].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [2].color = new Color (Learn_Text [2].color.r, Learn_Text [2].color.g, Learn_Text [2].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [3].color = new Color (Learn_Text [3].color.r, Learn_Text [3].color.g, Learn_Text [3].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			break;
		case 3:
			Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, 0.3f);
			Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, 1f);
			Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, 1);
			Learn_Text[0].text = "教程一通过！"; 
			Learn_Text[1].text = "很好！你出色的完成了控制坦克"; 
			Learn_Text[2].text = "的移动！接下来进入攻击操作的"; 
			Learn_Text[3].text = "教学。"; 
			break;
		case 4:
			Learn_Text[0].text = "教程二：坦克的射击"; 
			Learn_Text[1].text = "炮长会自行瞄准敌方目标，你只"; 
			Learn_Text[2].text = "需点击右侧按钮进行射击"; 
			Learn_Text[3].text = string.Empty; 
			break;
		case 5:
			Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, Mathf.Max (0, Learn_Girl.color.a - 0.8f * Time.deltaTime));
			Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, Mathf.Max (0, Learn_Text_Back.color.a - 2.5f * Time.deltaTime));
			Learn_Button_Text.color = new Color (Learn_Button_Text.color.r, Learn_Button_Text.color.g, Learn_Button_Text.color.b, Mathf.Max (0, Learn_Button_Text.color.a - 0.8f * Time.deltaTime));
			Learn_Button_BMP.color = new Color (Learn_Button_BMP.color.r, Learn_Button_BMP.color.g, Learn_Button_BMP.color.b, Mathf.Max (0, Learn_Button_BMP.color.a - 0.8f * Time.deltaTime));
			Learn_Text [0].color = new Color (Learn_Text [0].color.r, Learn_Text [0].color.g, Learn_Text [0].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [1].color = new Color (Learn_Text [1].color.r, Learn_Text [1].color.g, Learn_Text [1].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [2].color = new Color (Learn_Text [2].color.r, Learn_Text [2].color.g, Learn_Text [2].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			Learn_Text [3].color = new Color (Learn_Text [3].color.r, Learn_Text [3].color.g, Learn_Text [3].color.b, Mathf.Max (0, Learn_Back.color.a - 0.8f * Time.deltaTime));
			// The firing lesson ends here without a button press; the next press then goes from 6
			// to 7.
			if(RW_Fire_Num <= 0)
			{
				Learn_ZT = 6;
			}
			break;
		case 6:
			Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, 0.3f);
			Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, 1f);
			Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, 1);
			Learn_Text[0].text = "教程二通过！"; 
			Learn_Text[1].text = "真棒！你出色的完成了控制坦克"; 
			Learn_Text[2].text = "的攻击！你现在已经可以参加基"; 
			Learn_Text[3].text = "础实战了！"; 
			break;
		case 7:
			Learn_Back.color = new Color (Learn_Back.color.r, Learn_Back.color.g, Learn_Back.color.b, 0.3f);
			Learn_Girl.color = new Color (Learn_Girl.color.r, Learn_Girl.color.g, Learn_Girl.color.b, 1f);
			Learn_Text_Back.color = new Color (Learn_Text_Back.color.r, Learn_Text_Back.color.g, Learn_Text_Back.color.b, 1);
			Learn_Text[0].text = "初级教程通过！"; 
			Learn_Text[1].text = "等等，警报声是？我们被敌人偷"; 
			Learn_Text[2].text = "袭了，准备战斗！！"; 
			Learn_Text[3].text = " "; 
			break;
		}
	}
	/// <summary>
	/// Called once on entering state 1 and then once per completed stage. Trace: at 3 it places the
	/// marker 3 ahead on z; at 2 it reports one stage and moves it to x minus 2, z plus 3.5; at 1
	/// it reports two and moves it to z plus 4; at 0 it reports three, destroys the marker and sets
	/// state 3. The count always drops afterwards, ending at -1.
	/// </summary>
	public void RW_Move()
	{
		if (RW_Move_Num == 3) {
			Learn_Boss_Begin.transform.position = new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x,Main.Instance.Main_Player_Tank0.transform.position.y,Main.Instance.Main_Player_Tank0.transform.position.z + 3);
		}
		else if (RW_Move_Num == 2) {
			TX_Manage.Instance.Tank_Hit_TS(Main.Instance.Main_Player_Tank0.tank_Mass, "移动训练完成×1！", 4);
			// BB_0 is cleared each time the marker is moved to a new place.
			Learn_Boss_Begin.BB_0 = false;
			Learn_Boss_Begin.transform.position = new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x - 2,Main.Instance.Main_Player_Tank0.transform.position.y,Main.Instance.Main_Player_Tank0.transform.position.z + 3.5f);
		}
		else if (RW_Move_Num == 1) {
			TX_Manage.Instance.Tank_Hit_TS(Main.Instance.Main_Player_Tank0.tank_Mass, "移动训练完成×2！", 4);
			Learn_Boss_Begin.BB_0 = false;
			Learn_Boss_Begin.transform.position = new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x,Main.Instance.Main_Player_Tank0.transform.position.y,Main.Instance.Main_Player_Tank0.transform.position.z + 4);
		}
		else if (RW_Move_Num == 0) {
			TX_Manage.Instance.Tank_Hit_TS(Main.Instance.Main_Player_Tank0.tank_Mass, "移动训练完成×3！", 4);
			Destroy (Learn_Boss_Begin.gameObject);
			Learn_ZT = 3;
		}
		RW_Move_Num --;
	}
}
