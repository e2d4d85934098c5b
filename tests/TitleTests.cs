/*
 * Checks that scene 0 still shows the title at 0.95 seconds and has switched to scene 1 with the
 * menu by 1.05 seconds.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void TitleHoldsOneSecondThenTheMenuLoads()
	{
		Play.Start(0);
		Play.Do("wait 0.95");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Play.Find("title"));
		Play.Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Play.Find("title"));
		Assert.NotNull(Play.Find("menu"));
	}
}
