/*
 * xUnit tests that add one game script to a fresh object and step Frames to check it: the logo's
 * timed or skipped move to MainMenu, the mover's drift and the gamma fade on a Text or a
 * SpriteRenderer. Frames is static and shared, so parallel runs are off and the constructor, run
 * before each test, clears its objects; Run(n) steps n frames of 0.02 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		Frames.Reset();
	}

	internal static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Frames.Step();
		}
	}

	[Fact]
	public void LogoLoadsMainMenuOnceTimeRunsOut()
	{
		new GameObject("Logo").AddComponent<Timer_logo>();
		// 199 frames are 3.98 s, 201 are 4.02 s.
		Run(199);
		Assert.Equal("", Application.loadedLevelName);
		Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(KeyCode.Escape)]
	[InlineData(KeyCode.Return)]
	[InlineData(null)]
	public void LogoSkipsOnKeyOrClick(KeyCode? key)
	{
		GameObject logo = new GameObject("Logo");
		logo.AddComponent<Timer_logo>();
		Frames.Step(key, key == null ? logo : null);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MoverDriftsRightOneUnitASecond()
	{
		GameObject mover = new GameObject("Mover");
		mover.AddComponent<moveright>();
		Run(50);
		Assert.Equal(1f, mover.transform.position.x, 3);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void GammaFadesInHoldsAndFadesOut(bool text)
	{
		GameObject fader = new GameObject("Fader");
		if (text)
		{
			fader.AddComponent<Text>();
		}
		else
		{
			fader.AddComponent<SpriteRenderer>();
		}
		timer_gamma gamma = fader.AddComponent<timer_gamma>();
		gamma.timer_begin = 0.1f;
		gamma.TextBool = text;
		float Alpha() => text ? fader.GetComponent<Text>().color.a : fader.GetComponent<SpriteRenderer>().color.a;
		// Checked at 4, 14, 36 and 58 frames in all: 0.08, 0.28, 0.72 and 1.16 s.
		Run(4);
		Assert.Equal(0f, Alpha());
		Run(10);
		Assert.Equal(0.5f, Alpha(), 3);
		Run(22);
		Assert.Equal(1f, Alpha(), 3);
		Run(22);
		Assert.Equal(0.5f, Alpha(), 3);
	}
}
