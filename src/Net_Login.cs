/*
 * Drives the title screen's account panels: one panel with an id and a password, one that also
 * asks for the password again, and a guest button. All five buttons route to button_callback,
 * which checks the typed fields against their prompt text and a minimum length before handing them
 * to MessageManager. Errors appear in red labels that Update fades out. Once MessageManager
 * reports success, the next press of the two-field panel's button closes this object, first
 * showing the name panel if the player has no name.
 */
using UnityEngine;

public class Net_Login : MonoBehaviour {

	public static Net_Login Instance;

	public string user_id;
	public string user_password;
	public string user_password_again;

	public Transform login_transform;
	public Transform logon_transform;

	public UIInput login_input1;
	public UIInput login_input2;
	public UIInput login_input3;
	
	public UIInput logon_input1;
	public UIInput logon_input2;
	
	public UILabel login_Error;
	public UILabel logon_Error;

	public UILabel Password;

	public GameObject Title_Button2;
	public GameObject Title_Button3;

	public GameObject Login_Button1;
	public GameObject Login_ButtonBack;

	public GameObject Logon_Button1;
	
	public string StringError;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// When Screen_QH reports Mission_Pass the object is destroyed, but Destroy is deferred to the
	/// end of the frame, so the listener setup below still runs.
	/// </summary>
	void Start () {	
		
		if(Screen_QH.Instance.Mission_Pass)
		{
			Destroy(gameObject);
		}

		UIEventListener.Get(Title_Button2).onClick = button_callback;
		UIEventListener.Get(Title_Button3).onClick = button_callback;
		
		UIEventListener.Get(Login_Button1).onClick = button_callback;
		UIEventListener.Get(Login_ButtonBack).onClick = button_callback;
		
		UIEventListener.Get(Logon_Button1).onClick = button_callback;
		
		StringError = "";
		
		// The stored ID is compared with the literal text "null"; any other value is copied into
		// the fields together with the saved password.
		if(NewPanel.Instance.NewPanel_GameData.gameData.Player_ID!="null")
		{
			logon_input1.value = "" + NewPanel.Instance.NewPanel_GameData.gameData.Player_ID;
			logon_input2.value = "" + NewPanel.Instance.NewPanel_GameData.gameData.Player_password;
		}
	}
	void Update () {
	
		// Alpha drops by 0.3 per second with no floor, so a message set to alpha 1 is gone after
		// about 3.3 s; the colour is forced back to red every frame.
		logon_Error.color = new Color(1,0,0,logon_Error.color.a-0.3f*Time.deltaTime);
		login_Error.color = new Color(1,0,0,login_Error.color.a-0.3f*Time.deltaTime);
	}

	void button_callback(GameObject button){
		
		if (button == Title_Button2) {
			
			NewUI_Music.Instance.Sound_Play(1);
			login_transform.gameObject.SetActive(true);
			logon_transform.gameObject.SetActive(false);

			MessageManager.Instance.ZD_Login_suc = false;
			MessageManager.Instance.ZD_Login = false;
		}
		else if(button==Title_Button3)
		{
			NewUI_Music.Instance.Sound_Play(1);
			// Guest login with a random name and a random password.
			MessageManager.Instance.User_Login1(AI_GetName(),System.Guid.NewGuid().ToString("N"));
		}
		else if (button == Logon_Button1) {
			NewUI_Music.Instance.Sound_Play(1);

			// Until MessageManager sets ZD_Login_suc this button submits the fields, and
			// afterwards it closes the panel.
			if(!MessageManager.Instance.ZD_Login_suc)
			{
				
				user_id = logon_input1.value;
				user_password = logon_input2.value;

				// Fields that still hold their prompt text count as empty; the next check rejects
				// any entry of five characters or fewer.
				if(user_id == "请输入账号" || user_password =="请输入密码")
				{
					logon_Error.text = "账号或密码未输入！";
					logon_Error.color = new Color(1,0,0,1);
					return;
				}
				
				if(user_id.Length<6 || user_password.Length < 6)
				{
					logon_Error.text = "账号或密码不得小于6位！";
					logon_Error.color = new Color(1,0,0,1);
					return;
				}
				
				MessageManager.Instance.User_Logon(user_id,user_password);
				
			}
			else
			{
				// This literal placeholder name marks a player without a name; the name panel is
				// moved to the origin before this object is destroyed.
				if(NewPanel.Instance.NewPanel_GameData.gameData.PlayerName == "无昵称")
				{
					Debug.Log("AAA2");
					NewPanel.Instance.SetPlayerName_Transform.localPosition = new Vector3(0,0,0);
				}
				Destroy(gameObject);
			}
		} else if (button == Login_Button1) {

			NewUI_Music.Instance.Sound_Play(1);

			user_id = login_input1.value;
			user_password = login_input2.value;
			user_password_again = login_input3.value;

			if(user_id == "请输入账号" || user_password =="请输入密码"|| user_password_again == "请再次输入密码")
			{
				login_Error.text = "账号或密码未输入！";
				login_Error.color = new Color(1,0,0,1);
				return;
			}
			
			// Only the first password's length is checked, and the mismatch test below covers the
			// repeated entry.
			if(user_id.Length<6 || user_password.Length < 6)
			{
				login_Error.text = "账号或密码不得小于6位！";
				login_Error.color = new Color(1,0,0,1);
				return;
			}
			if(user_password != user_password_again)
			{
				login_Error.text = "两次输入密码不一致！";
				login_Error.color = new Color(1,0,0,1);
				return;
			}

			MessageManager.Instance.User_Login2(user_id,user_password);
			
		}
		else if(button == Login_ButtonBack)
		{
			NewUI_Music.Instance.Sound_Play(1);
			login_transform.gameObject.SetActive(false);
			logon_transform.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Builds a random name in one of two shapes with equal chance: a run of letters followed by
	/// digits, or two to four syllables, each an initial plus a final, padded with digits when the
	/// result is shorter than 8 characters.
	/// </summary>
	public string AI_GetName()
	{
		string name0 = "";

		int nb = Random.Range(0,2);

		if(nb ==  0)
		{
			int nb2 = Random.Range(4,6);
			int nb1 = Random.Range(4,6-nb2);
			int nb0 = Random.Range(10,nb1+nb2+5);
		
			for(int i=0;i<nb0;i++)
			{
				if(nb2 >0)
				{
					// Letters are added while nb2 and then nb1 remain, and any further iterations
					// add digits.
					name0 += AI_Name0();
					nb2-=1;
				}
				else if(nb1 >0)
				{
					name0 += AI_Name1();
					nb1-=1;
				}
				else
				{
					name0 += AI_Name2();
				}
			}
		}
		else if(nb == 1)
		{
			int nb0 = Random.Range(2,5);

			for(int i=0;i<nb0;i++)
			{
				name0 += AI_Name4()+AI_Name3();
			}
			// For example, the two syllables "b"+"a" and "k"+"e" give length 4, so
			// Random.Range(4,6) appends 4 or 5 digits.
			int nb1 =name0.Length;
			if(nb1 <8)
			{
				int nb2 = Random.Range(4,10-nb1);
				for(int i=0;i<nb2;i++)
				{
					name0 += AI_Name2();
				}
			}
		}
		return name0;
	}

	/// <summary>
	/// Returns a random lowercase letter; the exclusive upper bound keeps the index within 0-25.
	/// </summary>
	public string AI_Name0()
	{
		int nb = Random.Range(0,26);
		string name0 = "abcdefghijklmnopqrstuvwxyz";
		name0 = name0.Substring(nb,1);
		return name0;

	}

	/// <summary>
	/// Works the same way as AI_Name0.
	/// </summary>
	public string AI_Name1()
	{
		int nb = Random.Range(0,26);
		string name0 = "abcdefghijklmnopqrstuvwxyz";
		name0 = name0.Substring(nb,1);
		return name0;

	}

	/// <summary>
	/// Returns one random digit character.
	/// </summary>
	public string AI_Name2()
	{
		int nb = Random.Range(0,10);
		string name0 = "1234567890";
		name0 = name0.Substring(nb,1);
		return name0;

	}

	public string AI_Name3()
	{
		string[] name0 = {
			"a","i","u","e","o","ai","ao","an","ang","en",
			"eng","ong","ing","ou","in","un","ua","uai","uan","uang",
			"ue","ie","ia","iu"
		};
		int nb = Random.Range(0,24);
		string name2 = name0[nb];
		return name2;
	}

	/// <summary>
	/// "f" and "b" each appear twice among the 24 entries, so each is drawn twice as often as the
	/// other initials.
	/// </summary>
	public string AI_Name4()
	{
		string[] name0 = {
			"q","w","f","b","t","y","p","s","sh","d",
			"f","g","h","j","k","l","z","x","c","ch",
			"zh","b","n","m"
		};
		int nb = Random.Range(0,24);
		string name2 = name0[nb];
		return name2;
	}

}
