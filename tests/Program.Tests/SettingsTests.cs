using UnityEngine;
using Xunit;

public class SettingsTests : World
{
	[Fact]
	public void SET_9_aspect_ratio_of_a_resolution()
	{
		Assert.Equal(new Vector2(16, 9), CalcAspectRatio.GetAspectRatio(1920, 1080));
		Assert.Equal(new Vector2(4, 3), CalcAspectRatio.GetAspectRatio(1024, 768));
	}
}
