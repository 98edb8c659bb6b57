// The rules and branches that the app rests on, related cases grouped.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules the app depends on: which build copies the dataset, which cards change the
/// lights, what a tracking change does while a menu is open, and when a sound is dropped.
/// </summary>
public class RuleTests : Session
{
	[Fact]
	public void OtherBuildGoesStraightToTheLoadingScreen()
	{
		Start();
		Run("wait 0.05");
		Assert.True(Shown("Bar"));
		// Without googlePlay, the bar shows by 0.05 s and no dataset folder is made.
		Assert.False(System.IO.Directory.Exists(System.IO.Path.Combine(DataPath, "QCAR")));
	}

	[Fact]
	public void OnlyAFoundCardOfDVSOrPChangesTheLights()
	{
		OpenCamera();
		Run("lose D", "wait 0.3");
		// Losing a card never found leaves the lights at 1 and creates no D.
		Assert.Equal((1f, 1f), Lights());
		Assert.Throws<System.ArgumentException>(() => Find("D"));
		Run("show A", "wait 0.5");
		Assert.Equal((1f, 1f), Lights());
		Run("lose A", "wait 0.3");
		Assert.Equal((1f, 1f), Lights());
		Assert.False(Shown("A"));
	}

	[Fact]
	public void TrackingChangeWhileAMenuIsOpenOnlySilencesAndHides()
	{
		OpenCamera();
		Run("show D", "wait 2", "tap Back", "wait 0.3");
		Assert.False(Shown("D"));
		Assert.Null(Playing(AudioManager.Instance.audiosrc1));
		// With a menu open, the handler stays active and the lights and texture stay as they were.
		Assert.True(Part<Vuforia.DefaultTrackableEventHandler>("D_Target").IsActive);
		Assert.Equal((0.6f, 0.1f), Lights());
		Assert.False(Player.Released(Part<Renderer>("Body").material.mainTexture));
	}

	[Fact]
	public void ASoundAskedForWhileOnePlaysIsDropped()
	{
		OpenCamera();
		Run("show D", "wait 2", "tap Dog");
		AudioManager.Instance.PlayCharacterSound(Find("D"));
		Assert.Equal("D target", Playing(AudioManager.Instance.audiosrc2));
		Run("wait 2");
		// Once the first sound has finished, 2 s later, the next request plays.
		AudioManager.Instance.PlayCharacterSound(Find("D"));
		Assert.Equal("D alphabet", Playing(AudioManager.Instance.audiosrc2));
	}
}
