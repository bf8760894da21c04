using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class SmokeTests : World
{
	readonly ITestOutputHelper output;

	public SmokeTests(ITestOutputHelper output)
	{
		this.output = output;
	}

	[Fact]
	public void Player_rig_enters_a_level()
	{
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("DUNGEONS_LEVEL_1", () => { Rigs.Floor(); });
		SCRIPT_PLAYER_SYSTEM player = Rigs.Player();
		Host.Seconds(1);
		foreach (string l in Debug.logs.Take(40))
			output.WriteLine(l);
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}
