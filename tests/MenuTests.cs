// J14-J18: the menu without the server, started from the example's menu scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : MenuTest
{
	[Fact]
	public void Menu_scene_starts_clean_from_the_logo()
	{
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Contains("NewPanel"), 30f));
		EngineHost.Run(5f);
		Assert.Empty(EngineHost.Exceptions);
		Assert.Equal("侦察装甲车", NewPanel.Instance.TankUP11_Text[0].text);
	}
}
