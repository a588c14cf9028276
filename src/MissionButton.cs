using UnityEngine;

/// <summary>
/// One mission button of the chapter map: Mission_Big is the chapter, Mission_Min the mission 1..5
/// in it (set by KH_Mission). A click opens the mission page, unless the button is disabled (menu
/// tutorial), a purchase dialog is open or the mission is still locked. Buttons without a chapter
/// (the story-mode icons) leave the click to their own handlers.
/// </summary>
public class MissionButton : MonoBehaviour {
	public int Mission_Big;
	public int Mission_Min;

	int MB_Mission()
	{
		return (Mission_Big - 1) * 5 + Mission_Min;
	}

	bool MB_Open()
	{
		return MB_Mission() <= NewPanel.Instance.NewPanel_GameData.gameData.Data_Challenge_MinMission_Max;
	}

	/// <summary>
	/// Redraws the button's sprite: "关卡锁" while locked, else "关卡星0".."关卡星3" for the stars won.
	/// </summary>
	public void SetBMP()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (MB_Open())
		{
			sprite.spriteName = "关卡星" + NewPanel.Instance.NewPanel_GameData.gameData.Mission_Result_Star[MB_Mission() - 1];
			sprite.color = new Color(1f, 1f, 1f, sprite.color.a);
		}
		else
		{
			sprite.spriteName = "关卡锁";
			sprite.color = new Color(0.5f, 0.5f, 0.5f, sprite.color.a);
		}
	}

	void OnClick()
	{
		if (!enabled || Mission_Big < 1 || NewPanel.Instance.BuyBuyBuy_0 || !MB_Open())
		{
			return;
		}
		NewPanel.Instance.NewPanel_Mission = Mission_Big;
		NewPanel.Instance.Choose_Mission(Mission_Min - 1);
		// Menu tutorial: steps 1 and 11 ask for a mission, steps 2 and 12 (choose a helper) follow.
		if (NewPanel.Instance.Learn_ZT == 1 || NewPanel.Instance.Learn_ZT == 11)
		{
			NewPanel.Instance.Learn_ZT++;
		}
	}
}
