// Base of the menu tests: the example's scenes registered, the menu scene "NewPanel" opened as the first scene.
using System;
using System.Linq;
using UnityEngine;

public abstract class MenuTest : GameTest
{
	/// <summary>Registers every scene and resource, opens the menu and runs it past every Start.</summary>
	protected static NewPanel OpenMenu()
	{
		GameScenes.RegisterAll();
		EngineHost.StartScene("NewPanel");
		EngineHost.Step(2);
		return NewPanel.Instance;
	}

	/// <summary>The save of a returning player: newcomer gift taken, commander named, menu tutorial done.</summary>
	protected static void Returning(Action<GameData> edit = null)
	{
		var m = new GameDataManager();
		m.Load();
		m.gameData.NewPlayer_Present_Get = true;
		m.gameData.PlayerName = "雷狼K7少校";
		m.gameData.UI_Learn_Pass = -1;
		edit?.Invoke(m.gameData);
		m.Save();
	}

	/// <summary>What the profile load (MessageManager.GetUser) leaves for a player whose one tank is the starting
	/// tank 10 (server tank_id 11) with the given level and item bars (0 open, -1 buyable, -2 locked).</summary>
	protected static void LogIn(NewPanel panel, int grade, params int[] bars)
	{
		var tank = new User_Tank { id = 7, tank_id = 11, grade = grade, state = 0, bar1 = bars[0], bar2 = bars[1], bar3 = bars[2], bar4 = bars[3] };
		tank.barnum = (byte)bars.TakeWhile(b => b == 0).Count();
		MessageManager.Instance.net_UserTank.Add(0, tank);
		MessageManager.Instance.user_tank_l = 1;
		MessageManager.Instance.Login0 = true;
		var data = panel.NewPanel_GameData.gameData;
		data.Player_Tank_LockOpen[10] = 1;
		data.Player_Tank_Level[10] = grade;
		panel.NewPanel_GameData.Save();
		panel.NewPanel_Tank = 10;
		panel.Tank_Show(10);
	}

	/// <summary>A tap on a button, as NGUI's camera sends it, and the frame after it.</summary>
	protected static void Click(GameObject button)
	{
		button.SendMessage("OnClick");
		EngineHost.Step();
	}
}
