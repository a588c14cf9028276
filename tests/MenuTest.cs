// Base of the menu tests: the example's scenes registered, the menu scene "NewPanel" opened as the first scene.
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

	/// <summary>A tap on a button, as NGUI's camera sends it, and the frame after it.</summary>
	protected static void Click(GameObject button)
	{
		button.SendMessage("OnClick");
		EngineHost.Step();
	}
}
