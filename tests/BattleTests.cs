// J23-J29 and J09's end: the battle scene.
using UnityEngine;
using Xunit;

public class BattleTests : BattleTest
{
	[Fact]
	public void J23_Story_mission_starts_and_runs_clean()
	{
		var main = StartBattle(1);
		EngineHost.Run(5f);
		foreach (var e in EngineHost.Exceptions) System.Console.WriteLine(e);
		Assert.Empty(EngineHost.Exceptions);
	}
}
