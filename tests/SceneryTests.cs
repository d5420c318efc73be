/*
 * Checks scenery on the start screen: six clouds, each at x 15 or less and replaced when one
 * drifts past the edge. It also checks sprites scaled to the camera's view and the Space
 * screenshot.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void SixCloudsDriftLeftAndOnePastTheEdgeIsReplaced()
	{
		new Game();
		GameObject[] Clouds() => Engine.Objects().Where(o => o.GetComponent<CloudScript>() != null).ToArray();
		var clouds = Clouds();
		Assert.Equal(6, clouds.Length);
		Assert.All(clouds, c => Assert.True(c.transform.position.x <= 15f));

		// At x −15.1 the cloud is past the edge, so one frame destroys it and a new cloud keeps
		// the count at six.
		clouds[0].transform.position = new Vector3(-15.1f, 3f, 0f);
		Engine.Frame();
		Assert.True(clouds[0] == null);
		Assert.Equal(6, Clouds().Length);
	}

	[Fact]
	public void SpritesAreScaledToSpanTheScreen()
	{
		// A 4 x 3 sprite; the camera sees 10 high and 10 / 1280 * 720 = 5.625 wide.
		string shown = new Game().first;
		// The scales work out as 5.625 / 4 ≈ 1.41 and 10 / 3 ≈ 3.33; WidthResize scales only x,
		// and HeightResize only y.
		Assert.Contains("FitSpriteToScreen: [FitSpriteToScreen] at (0.00, 0.00, 0.00) scale (1.41, 3.33, 1.00)", shown);
		Assert.Contains("SpriteResizer: [SpriteResizer] at (0.00, 0.00, 0.00) scale (1.41, 3.33, 1.00)", shown);
		Assert.Contains("WidthResize: [WidthResize] at (0.00, 0.00, 0.00) scale (1.41, 1.00, 1.00)", shown);
		Assert.Contains("HeightResize: [HeightResize] at (0.00, 0.00, 0.00) scale (1.00, 3.33, 1.00)", shown);
	}

	[Fact]
	public void SpaceWritesAScreenshotNamedAfterTheSceneAndScreen()
	{
		var game = new Game();
		// The file is deleted first, so its existence afterwards shows this Space press wrote it.
		File.Delete("Startup 720 x 1280.png");
		game.Do("key Space");
		Assert.True(File.Exists("Startup 720 x 1280.png"));
	}
}
