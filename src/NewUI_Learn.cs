/*
 * Drives a step-by-step tutorial overlay for the menu screens. Each frame, Update reads the saved
 * progress flag UI_Learn_Pass and the shared step NewPanel.Instance.Learn_ZT, and calls SetLB once
 * whenever the step changes. SetLB fills the speech bubble through SetGirlTalk, moves one of two
 * highlight shapes over the control to press, sizes it from that control's sprite, places the
 * arrow through SetJianTou and locks the mission buttons the step does not use. GetLB then fits
 * four blocker widgets around the highlight. Order matters, because SetJianTou and GetLB both read
 * Light_Button after SetLB has placed it. When the flag reads -1, or the finish button is clicked,
 * every lock is undone, -1 is saved and the overlay destroys itself.
 */
using UnityEngine;

public class NewUI_Learn : MonoBehaviour {

	/// <summary>
	/// Both are copied in every Update, from the saved UI_Learn_Pass flag and the shared step
	/// number. Nothing in this class reads them back, so they only mirror those values on the
	/// component.
	/// </summary>
	public int Data_Pass_ZT;
	public int NewPanel_Learn_ZT;

	/// <summary>
	/// Awake sets this to the most recently awakened component. Nothing here clears it when the
	/// object is destroyed.
	/// </summary>
	public static NewUI_Learn Instance;

	/// <summary>
	/// The highlight currently in use. SetLB points it at Light_Button1 or Light_Button2, and
	/// SetJianTou, GetLB and the hiding in steps 2 and 12 all read it.
	/// </summary>
	public Transform Light_Button;
	public Transform Light_Button1;
	public Transform Light_Button2;

	/// <summary>
	/// GetLB fills these from the highlight. The scale values are treated as the highlight's full
	/// width and height when the blockers are sized.
	/// </summary>
	public float LB_posx;		// localPosition　的X
	public float LB_posy;		// localPosition  的Y

	public float LB_scax;		// localScale  的X
	public float LB_scay;		// localScale  的Y

	/// <summary>
	/// The four blockers that GetLB stretches to the left, right, above and below the highlight.
	/// </summary>
	public Transform UnLight_Button1;
	public Transform UnLight_Button2;
	public Transform UnLight_Button3;
	public Transform UnLight_Button4;

	/// <summary>
	/// Every slot must be assigned and carry both MissionButton and BoxCollider, since the lock
	/// loops fetch both components and set their enabled flags.
	/// </summary>
	public UISprite[] KH_Mission = new UISprite[20];	// 关卡地图按钮
	public UISprite[] KH_Button = new UISprite[3];		// 剧情模式按钮

	public UISprite Girl_Talk0;
	public UISprite Girl_Talk;
	public UILabel Girl_Talk_Text;

	public UISprite JianTou;

	public GameObject UILearn_Button;

	void Awake() {
		// Assigned in Awake so other scripts can reach the component before any Start runs.
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// The finish button ends the tutorial through the same routine that Update uses for the -1
		// flag.
		UIEventListener.Get(UILearn_Button).onClick = UILearn_Button_Call;
	}

	/// <summary>
	/// Undoes every lock SetLB can apply: both KH colliders, all 3 mode buttons and all 20 mission
	/// buttons. Saving -1 makes later sessions take the -1 branch in Update, which calls this again
	/// and removes the overlay at once. The parameter is ignored, so Update passes null.
	/// </summary>
	void UILearn_Button_Call( GameObject backButton ) {

		// 启动所有关卡按钮碰撞框
		NewPanel.Instance.KH_Collider1.enabled		= true;
		NewPanel.Instance.KH_Collider2.enabled 		= true;
		for ( int i = 0; i < 3; i++ ) {
			KH_Button[i].GetComponent<MissionButton>().enabled	= true;
			KH_Button[i].GetComponent<BoxCollider>().enabled 	= true;
		}
		for ( int i = 0; i < 20; i++ ) {
			KH_Mission[i].GetComponent<MissionButton>().enabled = true;
			KH_Mission[i].GetComponent<BoxCollider>().enabled 	= true;
		}

		NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass  = -1;
		NewPanel.Instance.NewPanel_GameData.Save();
		// Unity destroys the object at the end of the frame, so the rest of a running Update still
		// executes.
		Destroy(gameObject);
	}

	/// <summary>
	/// A forward value other than "Left" or "Right" keeps the previous position and flip but still
	/// replaces the text. Resetting the scale to 1 undoes the zero scale that Update applies while
	/// steps 2 and 12 wait.
	/// </summary>
	void SetGirlTalk( string forward, string text ) {	// 设置小女孩说话

		Girl_Talk0.transform.localScale		= new Vector3( 1f, 1f, 1f );

		if ( forward == "Left" ) {		// 说话面向左侧
			Girl_Talk0.transform.localPosition 	= new Vector3(-300f, Girl_Talk0.transform.localPosition.y, 0f );
			Girl_Talk.transform.localPosition 	= new Vector3(-500f, Girl_Talk.transform.localPosition.y, 0f );
			Girl_Talk.flip = UIBasicSprite.Flip.Nothing;
		}
		else if ( forward == "Right" ) {	// 说话面向右侧
			Girl_Talk0.transform.localPosition 	= new Vector3( 300f, Girl_Talk0.transform.localPosition.y, 0f );
			Girl_Talk.transform.localPosition 	= new Vector3( 500f, Girl_Talk.transform.localPosition.y, 0f );
			Girl_Talk.flip = UIBasicSprite.Flip.Horizontally;
		}

		Girl_Talk_Text.text					= text;
	}

	/// <summary>
	/// Places the arrow just outside the current highlight on the named side and rotates it to
	/// point back toward it. The strings are case-sensitive ("UP" but "Down"), and any other value
	/// only resets the scale. For "UP", a highlight at y=100 with height 200 puts the arrow at
	/// y=100+220=320.
	/// </summary>
	void SetJianTou( string forward ) {		// 设置箭头指向

		// Restores the arrow after Update hid it with a zero scale.
		JianTou.transform.localScale = new Vector3( 1f, 1f, 1f );

		if ( forward == "UP" ) {
			float scale = Light_Button.transform.localScale.y;
			JianTou.transform.localPosition = new Vector3(	Light_Button.transform.localPosition.x, 
															Light_Button.transform.localPosition.y + scale * 1.1f, 
															0f );
			JianTou.transform.eulerAngles = new Vector3(0f, 0f, 270f );
			
		}
		else if ( forward == "Down" ) {
			float scale = Light_Button.transform.localScale.y;
			JianTou.transform.localPosition = new Vector3(	Light_Button.transform.localPosition.x, 
															Light_Button.transform.localPosition.y - scale * 1.1f, 
															0f );
			JianTou.transform.eulerAngles = new Vector3(0f, 0f, 90f );
		}
		else if ( forward == "Left" ) {
			// Sideways offsets use 1.5 times the width instead of 1.1 times the height. For
			// example, a 200-wide highlight at x=0 puts a "Left" arrow at x=-300.
			float scale = Light_Button.transform.localScale.x;
			JianTou.transform.localPosition = new Vector3(	Light_Button.transform.localPosition.x - scale * 1.5f, 
															Light_Button.transform.localPosition.y, 
															0f );
			JianTou.transform.eulerAngles = new Vector3(0f, 0f, 0f );

		}
		else if ( forward == "Right" ) {
			float scale = Light_Button.transform.localScale.x;
			JianTou.transform.localPosition = new Vector3(	Light_Button.transform.localPosition.x + scale * 1.5f, 
															Light_Button.transform.localPosition.y, 
															0f );
			JianTou.transform.eulerAngles = new Vector3(0f, 0f, 180f );
		}


	}



	/// <summary>
	/// The sprite the current step highlights; its size and scale decide the highlight's size.
	/// </summary>
	UISprite MB;

	/// <summary>
	/// The last step SetLB was run for, starting at 0. Update compares it with the shared step so
	/// each step is laid out once rather than every frame.
	/// </summary>
	int learn_zt;

	/// <summary>
	/// Lays out one tutorial step. Both KH colliders are disabled for every step, and only
	/// UILearn_Button_Call turns them back on. Steps that do not touch KH_Button or KH_Mission
	/// leave them as earlier steps set them. A value outside 0 to 13 only applies the common setup
	/// and reruns GetLB with the current highlight.
	/// </summary>
	public void SetLB( int zt ) {
		
		for ( int i = 0; i < 20; i++ ) {
		}

		// 先让战斗前的主菜单所有按钮不准点
		NewPanel.Instance.KH_Collider1.enabled		= false;
		NewPanel.Instance.KH_Collider2.enabled 		= false;

		
		// These are the default overlay scale and depth. The mission-map steps (0, 1, 4, 11)
		// override them with 0.455 and z 700.
		transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
		transform.localPosition = new Vector3( 0f, 0f, 1000f );

		
		
		
		switch ( zt ) {
		case 0:
			SetGirlTalk("Right", "点击图标选择剧情模式");
			
			// Locks all three mode buttons and every mission except index 1, so mission 1 is the
			// only clickable target on the map.
			for ( int i = 0; i < 3; i++ ) {
				KH_Button[i].GetComponent<MissionButton>().enabled	= false;
				KH_Button[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			KH_Mission[0].GetComponent<MissionButton>().enabled = false;
			KH_Mission[0].GetComponent<BoxCollider>().enabled 	= false;
			for ( int i = 2; i < 20; i++ ) {
				KH_Mission[i].GetComponent<MissionButton>().enabled = false;
				KH_Mission[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			
			
			transform.localScale = new Vector3( 0.455f, 0.455f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 700f );
			
			// Light_Button2 is used in steps 0, 1, 8, 10 and 11, and Light_Button1 in the rest;
			// only the chosen one stays active.
			Light_Button = Light_Button2;			// 灯光圆
			Light_Button1.gameObject.SetActive(false);
			Light_Button2.gameObject.SetActive(true);
			
			MB = KH_Mission[1];
			// The highlight takes the sprite's world position, then a local scale of pixel size
			// times the sprite's scale times a factor. A 100x80 sprite at scale 1 with factor 2
			// gives a 200x160 highlight, which GetLB later treats as its size.
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 2, MB.localSize.y * MB.transform.localScale.y * 2, 500f );
			
			// Must follow the placement above, because SetJianTou reads the highlight's new
			// position and scale.
			SetJianTou("Right");
			break;
		case 1:
			SetGirlTalk("Right", "点击图标选择关卡");
			
			for ( int i = 0; i < 3; i++ ) {
				KH_Button[i].GetComponent<MissionButton>().enabled	= false;
				KH_Button[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			KH_Mission[0].GetComponent<MissionButton>().enabled = false;
			KH_Mission[0].GetComponent<BoxCollider>().enabled 	= false;
			for ( int i = 2; i < 20; i++ ) {
				KH_Mission[i].GetComponent<MissionButton>().enabled = false;
				KH_Mission[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			
			transform.localScale = new Vector3( 0.455f, 0.455f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 700f );
			
			Light_Button = Light_Button2;			// 灯光圆
			Light_Button1.gameObject.SetActive(false);
			Light_Button2.gameObject.SetActive(true);
			
			MB = KH_Mission[1];
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 2, MB.localSize.y * MB.transform.localScale.y * 2, 500f );
			
			SetJianTou("Right");
			break;
		case 2:
			SetGirlTalk("Left", "点选一位战友进行助战");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			// This step and most later ones point at controls owned by other panels. Those panels
			// must already be reachable through their Instance fields when the step starts.
			MB = NewPanel.Instance.Help_Tank_Button[1].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 1.8f, MB.localSize.y * MB.transform.localScale.y * 1.7f, 500f);
			
			SetJianTou("Down");
			break;
		case 3:
			SetGirlTalk("Left", "进入战斗");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewPanel.Instance.Panel17_Button1[5].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 1.7f, MB.localSize.y * MB.transform.localScale.y * 1.4f, 500f);
			
			SetJianTou("UP");
			break;
		case 4:
			SetGirlTalk("Right", "点击进入坦克工厂");	
			
			// The loop starts at 1, so KH_Button[0], the button this step highlights, stays
			// clickable while all missions are locked.
			for ( int i = 1; i < 3; i++ ) {
				KH_Button[i].GetComponent<MissionButton>().enabled	= false;
				KH_Button[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			for ( int i = 0; i < 20; i++ ) {
				KH_Mission[i].GetComponent<MissionButton>().enabled = false;
				KH_Mission[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			transform.localScale = new Vector3( 0.455f, 0.455f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 700f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = KH_Button[0];
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 2, MB.localSize.y * MB.transform.localScale.y * 2, 500f );
			
			SetJianTou("UP");
			break;
		case 5:
			SetGirlTalk("Left", "战斗中获得的经验显示在这里");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewPanel.Instance.Panel2_Button2[2].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 2f, MB.localSize.y * MB.transform.localScale.y * 2f, 500f);
			
			SetJianTou("Down");
			break;
		case 6:
			SetGirlTalk("Right", "点这里打开支援界面");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewUI_Tank.Instance.NewUI_Tank_Button[0].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			// Steps 6 to 10 take the width from the sprite's y scale and the height from its x
			// scale. With a uniform scale, the result equals the other steps' formula.
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.y * 1.2f, MB.localSize.y * MB.transform.localScale.x * 1.2f, 500f);
			
			SetJianTou("UP");
			break;
		case 7:
			SetGirlTalk("Right", "选择支援道具【修理】");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewPanel.Instance.Panel12_Bag_Box[2].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.y * 1.2f, MB.localSize.y * MB.transform.localScale.x * 1.2f, 500f);
			
			SetJianTou("Down");
			break;
		case 8:
			SetGirlTalk("Left", "点这里关闭支援界面");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button2;			// 灯光圆
			Light_Button1.gameObject.SetActive(false);
			Light_Button2.gameObject.SetActive(true);
			
			MB = NewUI_Tank.Instance.Item_Close_Button.GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.y * 1.2f, MB.localSize.y * MB.transform.localScale.x * 1.2f, 500f);
			
			SetJianTou("Down");
			break;
		case 9:
			SetGirlTalk("Left", "点击返回主菜单");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewUI_Tank.Instance.NewUI_BackButton.GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.y * 1.2f, MB.localSize.y * MB.transform.localScale.x * 1.2f, 500f);
			
			SetJianTou("Down");
			break;
		case 10:
			SetGirlTalk("Right", "点击进入剧情模式");	
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button2;			// 灯光圆
			Light_Button1.gameObject.SetActive(false);
			Light_Button2.gameObject.SetActive(true);
			
			MB = NewUI_MainMenu.Instance.MainMenu_MainButton[0].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.y * 2, MB.localSize.y * MB.transform.localScale.x * 2, 500f );
			
			SetJianTou("Left");
			break;
		case 11:



			SetGirlTalk("Right", "点击图标选择关卡");
			
			for ( int i = 0; i < 3; i++ ) {
				KH_Button[i].GetComponent<MissionButton>().enabled	= false;
				KH_Button[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			// Locks all three mode buttons and every mission, then re-enables mission 2 alone.
			for ( int i = 0; i < 20; i++ ) {
				KH_Mission[i].GetComponent<MissionButton>().enabled = false;
				KH_Mission[i].GetComponent<BoxCollider>().enabled 	= false;
			}
			
			KH_Mission[2].GetComponent<MissionButton>().enabled = true;
			KH_Mission[2].GetComponent<BoxCollider>().enabled 	= true;
			
			
			transform.localScale = new Vector3( 0.455f, 0.455f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 700f );
			
			Light_Button = Light_Button2;			// 灯光圆
			Light_Button1.gameObject.SetActive(false);
			Light_Button2.gameObject.SetActive(true);
			
			MB = KH_Mission[2];
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 2, MB.localSize.y * MB.transform.localScale.y * 2, 500f );
			
			SetJianTou("Right");
			break;
		case 12:
			SetGirlTalk("Left", "点选一位战友进行助战");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewPanel.Instance.Help_Tank_Button[1].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 1.8f, MB.localSize.y * MB.transform.localScale.y * 1.7f, 500f);
			
			SetJianTou("Down");
			break;
		case 13:
			SetGirlTalk("Left", "进入战斗");
			
			transform.localScale = new Vector3( 0.64f, 0.64f, 0.05f );
			transform.localPosition = new Vector3( 0f, 0f, 1000f );
			
			Light_Button = Light_Button1;			// 灯光圆
			Light_Button2.gameObject.SetActive(false);
			Light_Button1.gameObject.SetActive(true);
			
			MB = NewPanel.Instance.Panel17_Button1[5].GetComponent<UISprite>();
			
			Light_Button.transform.position = MB.transform.position;
			Light_Button.transform.localScale = new Vector3( MB.localSize.x * MB.transform.localScale.x * 1.7f, MB.localSize.y * MB.transform.localScale.y * 1.4f, 500f);
			
			SetJianTou("UP");
			break;
		}

		// Runs last so the blockers fit around the highlight as the chosen case placed it.
		GetLB();

	}


	/// <summary>
	/// Fits the four blockers so that together they cover the area outside the highlight rectangle.
	/// Each side blocker spans from the highlight's edge to x=-1138 or x=1138, with a fixed height
	/// of 2480. Each top or bottom blocker is 4500 wide and centred on the highlight's x.
	/// </summary>
	public void GetLB() {

		LB_posx = Light_Button.localPosition.x;
		LB_posy = Light_Button.localPosition.y;

		LB_scax = Light_Button.localScale.x;
		LB_scay = Light_Button.localScale.y;
		
		// 第一格挡
		UnLight_Button1.transform.localPosition = new Vector3( ( -1138f + LB_posx - LB_scax * 0.5f ) * 0.5f, LB_posy, 0f );	
		// The size is measured from the position set just above. The same position is set again
		// after SetRect, so the blocker stays centred there whatever SetRect did to its transform.
		UnLight_Button1.GetComponent<UIWidget>().SetRect ( 0f, 0f, ( Mathf.Abs( LB_posx - UnLight_Button1.transform.localPosition.x ) - LB_scax * 0.5f ) * 2, 2480f ) ;
		UnLight_Button1.transform.localPosition	= new Vector3( ( -1138f + LB_posx - LB_scax * 0.5f ) * 0.5f, LB_posy, 0f );	

		// 第二格挡
		UnLight_Button2.transform.localPosition = new Vector3( LB_posx + LB_scax * 0.5f + ( 1138f - ( LB_posx + LB_scax * 0.5f ) ) * 0.5f, LB_posy, 0f );	
		UnLight_Button2.GetComponent<UIWidget>().SetRect ( 0f, 0f, ( Mathf.Abs( UnLight_Button2.transform.localPosition.x - LB_posx ) - LB_scax * 0.5f ) * 2, 2480f ) ;
		UnLight_Button2.transform.localPosition	= new Vector3( LB_posx + LB_scax * 0.5f + ( 1138f - ( LB_posx + LB_scax * 0.5f ) ) * 0.5f, LB_posy, 0f );	

		// 第三格挡
		UnLight_Button3.transform.localPosition = new Vector3( LB_posx, LB_posy + LB_scay * 0.5f + ( 640f - LB_posy + LB_scay * 0.5f ) * 0.5f, 0f );
		UnLight_Button3.GetComponent<UIWidget>().SetRect ( 0f, 0f, 4500f, ( Mathf.Abs( UnLight_Button3.transform.localPosition.y - LB_posy ) - LB_scay * 0.5f ) * 2 ) ;
		UnLight_Button3.transform.localPosition	= new Vector3( LB_posx, LB_posy + LB_scay * 0.5f + ( 640f - LB_posy + LB_scay * 0.5f ) * 0.5f, 0f );

		// 第四格挡
		UnLight_Button4.transform.localPosition = new Vector3( LB_posx, ( -640f + LB_posy - LB_scay * 0.5f ) * 0.5f, 0f );
		UnLight_Button4.GetComponent<UIWidget>().SetRect ( 0f, 0f, 4500f, ( Mathf.Abs( LB_posy - UnLight_Button4.transform.localPosition.y ) - LB_scay * 0.5f ) * 2 ) ;
		UnLight_Button4.transform.localPosition	= new Vector3( LB_posx, ( -640f + LB_posy - LB_scay * 0.5f ) * 0.5f, 0f );

	}


	/// <summary>
	/// Seconds spent at step 5, summed over frames; it is only ever increased.
	/// </summary>
	float zt_5_time;

	// Update is called once per frame
	void Update () {

		Data_Pass_ZT = NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass;
		NewPanel_Learn_ZT = NewPanel.Instance.Learn_ZT;

		// These zero-scale checks run every frame before the step dispatch below. So in states -2
		// and 0 the overlay stays hidden, except in a frame where SetLB resets the scale after
		// them.
		if ( NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass == -2 ) { 		// 初始状态的指引
			transform.localScale = new Vector3( 0f, 0f, 0f );
		}

		if ( NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass == -1 ) { 		// 完全显示状态
			// The object is destroyed at the end of this frame, so the step checks below still run
			// once more.
			UILearn_Button_Call(null);
		}
		
		if ( NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass == 0 ) { 		// 完全不显示状态
			transform.localScale = new Vector3( 0f, 0f, 0f );
		}

		
		// Step 0 of the shared state only hides the overlay; SetLB(0) is never called from here.
		if ( NewPanel.Instance.Learn_ZT == 0 ) { 		// 启动界面状态
			transform.localScale = new Vector3( 0f, 0f, 0f );		// 暂时隐藏指引
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 1 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			// Recording the step first means SetLB runs once per change. If the shared step
			// returns to the value last applied, nothing is redone until a different step is seen
			// in between.
			learn_zt = NewPanel.Instance.Learn_ZT;
			

			SetLB(1);
		
		}
		else if ( NewPanel.Instance.Learn_ZT == 2 ) {

			
			// Unity reports Euler angles between 0 and 360, so this accepts a panel rotated up to
			// 10 degrees past zero or within 1 degree short of it. For example, 5 or 359.5 passes,
			// while 180 fails.
			if ( Mathf.Abs( NewPanel.Instance.NewPanel_Transform[7].eulerAngles.x ) <= 10f 
			    ||
			    Mathf.Abs( NewPanel.Instance.NewPanel_Transform[7].eulerAngles.x ) >= 359f )  {
				// learn_zt is only updated once the angle is in range. While the panel is turning,
				// the check repeats each frame, and SetLB(2) fires when the panel settles.
				if ( learn_zt != NewPanel.Instance.Learn_ZT ) {
					learn_zt = NewPanel.Instance.Learn_ZT;
					SetLB(2);
				}
			}
			else {
				// Hides the arrow, bubble and highlight until then; SetJianTou, SetGirlTalk and
				// SetLB restore their scales. The blockers keep their last layout.
				JianTou.transform.localScale = new Vector3( 0f, 0f, 0f );
				Girl_Talk0.transform.localScale = new Vector3( 0f, 0f, 0f );		// 暂时隐藏指引
				Light_Button.transform.localScale = new Vector3( 0f, 0f, 0f );
			}

		}
		else if ( NewPanel.Instance.Learn_ZT == 3 && learn_zt != NewPanel.Instance.Learn_ZT ) {

			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(3);

		}
		else if ( NewPanel.Instance.Learn_ZT == 4 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			
			SetLB(4);
			
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 5 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
		
			SetLB(5);

			
		}
		else if ( NewPanel.Instance.Learn_ZT == 6 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(6);
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 7 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(7);
		}
		else if ( NewPanel.Instance.Learn_ZT == 8 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(8);
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 9 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(9);
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 10 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
			
			SetLB(10);
			
		}
		else if ( NewPanel.Instance.Learn_ZT == 11 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;
		
			SetLB(11);
		
		}
		else if ( NewPanel.Instance.Learn_ZT == 12 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			// Same wait-for-rotation rule as step 2, applied to step 12.
			if ( Mathf.Abs( NewPanel.Instance.NewPanel_Transform[7].eulerAngles.x ) <= 10f 
			    ||
			    Mathf.Abs( NewPanel.Instance.NewPanel_Transform[7].eulerAngles.x ) >= 359f )  {
				if ( learn_zt != NewPanel.Instance.Learn_ZT ) {
					learn_zt = NewPanel.Instance.Learn_ZT;
					SetLB(12);
				}
			}
			else {
				JianTou.transform.localScale = new Vector3( 0f, 0f, 0f );
				Girl_Talk0.transform.localScale = new Vector3( 0f, 0f, 0f );		// 暂时隐藏指引
				Light_Button.transform.localScale = new Vector3( 0f, 0f, 0f );
			}
		}
		else if ( NewPanel.Instance.Learn_ZT == 13 && learn_zt != NewPanel.Instance.Learn_ZT ) {
			learn_zt = NewPanel.Instance.Learn_ZT;

			SetLB(13);

		}

		// Kept outside the chain above so the timer counts every frame at step 5, not just the
		// frame where SetLB(5) runs.
		if ( NewPanel.Instance.Learn_ZT == 5 ) {

			zt_5_time += Time.deltaTime;
			// Once four seconds have accumulated, the shared step becomes 6, and the next Update
			// lays it out through SetLB(6).
			if ( zt_5_time >= 4f ) {
				NewPanel.Instance.Learn_ZT = 6;
			}

		}


	}
}
