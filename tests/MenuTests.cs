using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheModeMenu()
	{
		Run.Scene(0);
		Run.Press("playStyle");
		Assert.Equal("Mode", Application.loadedLevelName);
	}
}
