using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene switcher that lives through every scene load, and the values handed from one scene to
/// the next (difficulty, return from a battle, star texts of the chosen mission).
/// Every switch goes through the loading scene "Load", which then loads loadName.
/// </summary>
public class Screen_QH : MonoBehaviour {
	public static Screen_QH Instance;

	private const string Screen_QH_LoadScene = "Load";
	private const string Screen_QH_Battle = "Fight PVP 0";

	//-------加载场景读取的目标场景
	public string loadName;
	//-------true：单机关卡（Main_Stage_Kind 2），false：联网地图（Main_Stage_Kind 4）
	public bool DJ;
	//-------0 普通，1 困难
	public int Mission_Hard;
	//-------从战斗返回菜单
	public bool Mission_Pass;
	//-------玩家升级
	public bool Player_LVUP;

	//-------本关评星条件
	public string starOneCondition;
	public string starTwoCondition;
	public string starThreeCondition;

	//-------战斗统计
	public int CC_kill_M;
	public int CC_Tank_M;
	public int CC_Time_M;
	public int CC_Mission;
	public int CC_kill;
	public int CC_Time;
	public int CC_Tank;
	public int CC_result;

	// Menu objects carried into the battle; the ones Main does not destroy go on the way back.
	private List<GameObject> QH_Keep = new List<GameObject>();

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Switches to the scene name through the loading scene. On the way into the battle the menu
	/// objects the battle still uses (MessageManager, NetManager, Net_wait and the objects tagged
	/// "Data" and "Message") are kept; Main destroys "Data" and "Message" when it returns, and the
	/// rest but MessageManager are removed here, because the menu scene brings its own.
	/// </summary>
	public void Screen_QH_0(string name)
	{
		loadName = name;
		if (name == Screen_QH_Battle)
		{
			if (MessageManager.Instance != null)
			{
				// The session (log-in, tanks, the kind of fight) stays for good: the menu reads it on the way back.
				DontDestroyOnLoad(MessageManager.Instance.gameObject);
			}
			if (NetManager.netManger != null)
			{
				QH_KeepObject(NetManager.netManger.gameObject);
			}
			if (Net_wait.Instance != null)
			{
				QH_KeepObject(Net_wait.Instance.gameObject);
			}
			QH_KeepObject(GameObject.FindGameObjectWithTag("Data"));
			QH_KeepObject(GameObject.FindGameObjectWithTag("Message"));
		}
		else
		{
			foreach (GameObject go in QH_Keep)
			{
				if (go != null)
				{
					Destroy(go);
				}
			}
			QH_Keep.Clear();
		}
		Application.LoadLevel(Screen_QH_LoadScene);
	}

	void QH_KeepObject(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		// DontDestroyOnLoad works on whole hierarchies, so the root is kept.
		go = go.transform.root.gameObject;
		if (go == gameObject || QH_Keep.Contains(go))
		{
			return;
		}
		DontDestroyOnLoad(go);
		QH_Keep.Add(go);
	}

	/// <summary>
	/// Fills the three star texts for the chosen mission (Data_Challenge_MinMission) with the texts
	/// the mission page shows; the battle's pause panel reads them.
	/// </summary>
	public void getStarCondition()
	{
		NewPanel.Instance.SetStarLabel(GameDataManager.Instance.gameData.Data_Challenge_MinMission);
		starOneCondition = NewPanel.Instance.Star_Label[0].text;
		starTwoCondition = NewPanel.Instance.Star_Label[1].text;
		starThreeCondition = NewPanel.Instance.Star_Label[2].text;
	}
}
