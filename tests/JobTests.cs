// One short test for each thing the app does, through the example's scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Vuforia;
using Xunit;

public class JobTests : Session
{
	[Fact]
	public void StartUpCopiesTheDatasetThenFillsTheLoadingBar()
	{
		Start(googlePlay: true);
		Run("wait 0.2");
		// Only the googlePlay build copies the dataset, and it goes under the test's temp folder
		// that Session set as the persistent data path.
		Assert.True(File.Exists(Path.Combine(DataPath, "QCAR", "ARLetterWriting_AZNew.dat")));
		Assert.Contains("D_Target", File.ReadAllText(Path.Combine(DataPath, "QCAR", "ARLetterWriting_AZNew.xml")));
		// After 0.2 s the bar must be past a tenth and short of nine tenths, so a load that
		// finishes at once or stalls both fail here.
		Assert.InRange(Part<tk2dUIProgressBar>("Bar").Value, 0.1f, 0.9f);
		Run("wait 0.3");
		// By 0.5 s the load is done, and the singleton must be the scene's own GameManager object
		// rather than another copy.
		Assert.NotNull(GameManager.Instance);
		Assert.Same(GameManager.Instance.gameObject, Find("GameManager"));
	}

	[Fact]
	public void MainMenuFollowsTheDevicesTurn()
	{
		Start();
		Run("wait 0.3");
		Assert.True(Shown("UICamera"));
		Assert.False(Shown("UI"));
		Run("wait 0.7");
		Assert.Equal("LandscapeMain", Part<SpriteRenderer>("StartScene").sprite.name);
		Assert.False(Shown("PortScreen"));
		// Landscape values: orthographic size 4.5 and a layout reaching x = 8.
		Assert.Equal(4.5f, Part<Camera>("UICamera").orthographicSize);
		Assert.Equal(8, Part<tk2dUILayout>("Layout").GetMaxBounds().x);
		Assert.Equal("PortraitAboutUs", GameManager.Instance.GetAboutUs("PortraitAboutUs").name);
		Run("turn portrait", "wait 0.1");
		Assert.Equal("PortraitMain", Part<SpriteRenderer>("PortScreen").sprite.name);
		Assert.False(Shown("StartScene"));
		// In portrait the numbers swap roles: the size becomes 8 and the layout's min x becomes
		// -4.5.
		Assert.Equal(8f, Part<Camera>("UICamera").orthographicSize);
		Assert.Equal(-4.5f, Part<tk2dUILayout>("Layout").GetMinBounds().x);
	}

	[Fact]
	public void CameraButtonOpensTheArCameraBehindTheWall()
	{
		Start();
		// The first wait lets the loading finish so the menu exists before the tap.
		Run("wait 1", "tap CameraButton", "wait 0.5");
		Assert.True(Shown("Wall"));
		Assert.Equal("Opening Camera...", Part<TextMesh>("Wall").text);
		// 3 s after the tap the wall must be gone and the camera, a target, the back button and
		// both cloned helpers shown.
		Run("wait 2.5");
		Assert.False(Shown("Wall"));
		Assert.True(Shown("Camera") && Shown("Z_Target") && Shown("Back"));
		Assert.True(Shown("AudioManager(Clone)") && Shown("Light(Clone)"));
		Assert.Same(Find("UI").transform, NOOmanager.instance.noo.transform.parent);

		Run("tap Back", "wait 0.5", "tap CameraButton", "wait 0.3");
		Assert.True(Shown("Camera"));
		Assert.False(Shown("Wall"));
		// A second opening must skip the wall and must not clone a second AudioManager.
		Assert.Single(Player.Objects, o => o.name == "AudioManager(Clone)");
	}

	[Fact]
	public void BackButtonsReturnToTheMenu()
	{
		OpenCamera();
		Vector3 before = Find("i").transform.localPosition;
		Run("tap i", "wait 0.3");
		Assert.True(Shown("Camera"));
		// Tapping i must leave both the camera and the button's own position as they were.
		Assert.Equal(before, Find("i").transform.localPosition);
		Run("tap Back", "wait 0.1");
		Assert.True(Shown("Camera"));
		// Still shown at 0.1 s and gone by 0.3 s, so Back closes the camera after a short delay.
		Run("wait 0.2");
		Assert.False(Shown("Camera"));
		Assert.True(Shown("StartScene") && GameManager.Instance.IsUIOn);

		// The portrait back button must leave both the camera and the letters.
		Run("tap CameraButton", "wait 0.3", "turn portrait", "wait 0.1", "tap P_Back", "wait 0.1");
		Assert.False(Shown("Camera") || Shown("Letters"));
		Assert.True(Shown("PortScreen"));
	}

	[Fact]
	public void InfoScreensOpenAndClosePerOrientation()
	{
		Start();
		Run("wait 1", "tap Parents", "wait 0.1");
		Assert.True(Shown("L_InfoScreen"));
		Assert.False(Shown("StartScene"));
		Run("tap L_InfoBack", "wait 0.1");
		Assert.False(Shown("L_InfoScreen"));
		Assert.True(Shown("StartScene"));
		Run("turn portrait", "wait 0.1", "tap P_Parents", "wait 0.1");
		Assert.True(Shown("P_InfoScreen"));
		Assert.False(Shown("PortScreen"));
		// P_InfoBack is tapped before the turn, so the landscape Info button is reached from the
		// menu.
		Run("tap P_InfoBack", "turn landscape", "wait 0.1", "tap Info", "wait 0.1");
		Assert.True(Shown("MainInfoScreenLandscape"));
		Run("tap Close", "wait 0.1");
		Assert.False(Shown("MainInfoScreenLandscape"));
	}

	[Fact]
	public void CardSeenShowsItsCharacterLitAndThenSpeaks()
	{
		OpenCamera();
		Run("show D", "wait 0.3");
		Assert.Same(Find("D_Target").transform, Find("D").transform.parent);
		// A found card parents its character under the target and sets its look: Dog faces 180
		// degrees, wears the D skin, and the lights go to 0.6 and 0.1.
		Assert.Equal(180, Angle("Dog"));
		Assert.Equal("D skin", Texture("Body"));
		Assert.Equal((0.6f, 0.1f), Lights());
		Assert.False(Shown("NOO(Clone)"));
		Assert.Null(Playing(AudioManager.Instance.audiosrc1));
		// Silent at 0.3 s, with the video sound playing by 1.8 s.
		Run("wait 1.5");
		Assert.Equal("D video", Playing(AudioManager.Instance.audiosrc1));
	}

	[Fact]
	public void CardLostSilencesReleasesAndHides()
	{
		OpenCamera();
		// Lost at once after being shown, the character must still end hidden.
		Run("show D", "lose D", "wait 0.5");
		Assert.False(Shown("D"));
		Run("show D", "wait 2", "lose D", "wait 0.3");
		Assert.False(Shown("D"));
		Assert.Null(Playing(AudioManager.Instance.audiosrc1));
		// After a longer find, losing the card must also release the body texture and set the
		// lights to 0.27 and 0.1.
		Assert.True(Player.Released(Part<Renderer>("Body").material.mainTexture));
		Assert.Equal((0.27f, 0.1f), Lights());
		Run("wait 10");
		Assert.True(Shown("NOO(Clone)"));

		Run("show D", "wait 2");
		// ForceStop is called directly and must hide and silence without any wait.
		Part<DefaultTrackableEventHandler>("D_Target").ForceStop();
		Assert.False(Shown("D"));
		Assert.Null(Playing(AudioManager.Instance.audiosrc1));

		Run("show M", "wait 1");
		Assert.True(Shown("M"));
		Assert.True(Part<DefaultTrackableEventHandler>("M_Target").IsActive);
	}

	[Fact]
	public void TappedAnimalsTurnAndSpeak()
	{
		OpenCamera();
		Run("show D", "wait 2", "tap Dog");
		// A tap turns Dog from 180 to 270 degrees and starts the target sound on the second
		// source, leaving the video on the first.
		Assert.Equal(270, Angle("Dog"));
		Assert.Equal("D target", Playing(AudioManager.Instance.audiosrc2));
		Assert.Equal("D video", Playing(AudioManager.Instance.audiosrc1));
		// A move from TRACKED to EXTENDED_TRACKED must keep the turned angle.
		Part<DefaultTrackableEventHandler>("D_Target").OnTrackableStateChanged(TrackableBehaviour.Status.TRACKED, TrackableBehaviour.Status.EXTENDED_TRACKED);
		Run("wait 0.3");
		Assert.Equal(270, Angle("Dog"));
		Run("tap Deer");
		Assert.Equal(45, Angle("Deer"));
		// Initial must put Deer back from 45 to 180 degrees, and Queen from 45 to 0.
		Part<Deer_Rotate>("Deer").Initial();
		Assert.Equal(180, Angle("Deer"));
		Run("lose D", "wait 0.3", "show Q", "wait 0.5", "tap Queen");
		Assert.Equal(45, Angle("Queen"));
		Part<Q_Rot>("Queen").Initial();
		Assert.Equal(0, Angle("Queen"));
	}

	[Fact]
	public void TappedCharactersRollOrJumpAndSpeak()
	{
		OpenCamera();
		// Each row gives the card, the character, the Animator flag a touch sets, and whether the
		// alphabet sound of that card should play; Ch_b rolls silently.
		foreach ((string card, string name, string flag, bool speaks) in new[] { ("B", "Ch_B", "Roll", true), ("B", "Ch_b", "Roll", false), ("C", "Ch_C", "Jump", true), ("D", "Ch_D", "Jump", true), ("D", "Ch_d", "Jump1", true) })
		{
			Run("show " + card, "wait 0.5");
			// The touch lands where the main camera sees the character, and one 1/30 s frame lets
			// it register.
			Player.Touch(Camera.main.WorldToScreenPoint(Find(name).transform.position));
			Player.Frame(1 / 30f);
			Assert.True(Part<Animator>(name).GetBool(flag), name);
			Assert.Equal(speaks ? card + " alphabet" : null, Playing(AudioManager.Instance.audiosrc2));
			Player.Lift();
			// Lifting the touch must clear the flag again in the next frame.
			Player.Frame(1 / 30f);
			Assert.False(Part<Animator>(name).GetBool(flag), name);
			Run("lose " + card, "wait 0.3");
		}
	}

	[Fact]
	public void HintShowsTenSecondsAfterTheCameraOpensThenEveryThirteen()
	{
		Start();
		// Counting from the tap: hidden at 9.9 s, shown by 10.3 s, gone at 17.3 s and back by 23.3
		// s, which fits a first show at 10 s and a repeat 13 s later.
		Run("wait 1", "tap CameraButton", "wait 0.2", "wait 9.7");
		Assert.False(Shown("NOO(Clone)"));
		Run("wait 0.4");
		Assert.True(Shown("NOO(Clone)"));
		Assert.Equal("NOO", Playing(Part<AudioSource>("NOO(Clone)")));
		Run("wait 7");
		Assert.False(Shown("NOO(Clone)"));
		Run("wait 6");
		Assert.True(Shown("NOO(Clone)"));
		// Finding any card hides the hint.
		Run("show A", "wait 0.2");
		Assert.False(Shown("NOO(Clone)"));
		Run("show D", "wait 0.5", "lose D", "wait 10.5");
		Assert.False(Shown("NOO(Clone)"));
		// Reopening the camera must bring the hint back 10.5 s later.
		Run("tap Back", "wait 0.5", "tap CameraButton", "wait 10.5");
		Assert.True(Shown("NOO(Clone)"));
	}

	[Fact]
	public void BackKeyQuitsFromTheMenuOnly()
	{
		OpenCamera();
		// The back key must not quit while the camera is open.
		Run("back");
		Assert.False(Player.Quitting);
		Run("tap Back", "wait 0.3", "back");
		Assert.True(Player.Quitting);
	}

	[Fact]
	public void AnalyticsSendsSessionsDeviceFactsAndScreensThroughTheProxy()
	{
		var hits = new List<string>();
		// Port 0 lets the system pick a free port, and the proxy address is then built from the
		// port that was picked.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// The collector runs on a background thread, so hits are added under a lock.
		new Thread(() => Collector.Serve(listener, hit => { lock (hits) hits.Add(hit); })) { IsBackground = true }.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://" + listener.LocalEndpoint);
		try
		{
			Start();
			// Pause then resume must end one session and start another, and quit must end the last
			// one.
			Run("wait 1", "tap CameraButton", "wait 3", "show D", "wait 0.5", "tap Back", "wait 0.5", "pause", "resume");
			GoogleAnalytics.LogEvent("Tap");
			GoogleAnalytics.LogTransaction("T1", 2, "EUR", "", "Card", 1);
			GoogleAnalytics.LogSocial("Net", "Like", "D");
			Run("quit");
		}
		finally
		{
			// Cleared even on failure, so later tests send nothing.
			Environment.SetEnvironmentVariable("http_proxy", null);
		}
		// Fragments in the order they must arrive; a transaction and a social hit each split into
		// a type and its fields.
		string[] expected = { "ea=SessionStart", "ea=DeviceType ec=Stats el=Desktop", "ea=GPU ec=Stats el=no GPU", "cd=StartScreen", "cd=Camera Button Clicked",
			"cd=D", "cd=StartScreen", "ea=SessionEnd", "ea=SessionStart", "ea=Tap qt=2500", "transaction: ", "ti=T1 tr=2 cu=EUR qt", "item: ", "in=Card iq=1", "social: ", "sn=Net sa=Like st=D", "ea=SessionEnd" };
		int at = 0;
		foreach (string part in expected)
		{
			// The search starts at the last match, so order is kept while two fragments may share
			// one hit: if "transaction: " matches hit 9, "ti=T1 tr=2 cu=EUR qt" is looked for from
			// 9.
			at = hits.FindIndex(at, h => h.Contains(part));
			Assert.True(at >= 0, part);
		}
		Assert.Contains(hits, h => h.Contains("tid=UA-XXXXXXXX-3") && h.Contains("cd=Camera Button Clicked"));
		// Every hit must carry the 1280x720 screen and the app name.
		Assert.All(hits, h => Assert.Contains("sr=1280x720 an=Example", h));
		Assert.All(hits, h => Assert.Contains("cid=" + SystemInfo.deviceUniqueIdentifier, h));
		Assert.All(hits, h => Assert.Contains("ul=" + Application.systemLanguage, h));
	}

	[Fact]
	public void LooksLoadTheEyeCrossFadeAndSwap()
	{
		OpenCamera();
		Run("show E", "wait 0.5");
		Assert.Equal("Eye", Texture("Eye"));
		Run("lose E", "wait 0.3", "show T", "wait 1");
		// The fader alternates slots: Fade1 as the secondary at 1 s, Fade2 as main 3 s later,
		// Fade3 as secondary 4 s after that, Fade0 as main 3 s after that.
		Assert.Equal("Fade1", Texture("Fader", "_SecondaryTex"));
		Run("wait 3");
		Assert.Equal("Fade2", Texture("Fader"));
		Run("wait 4");
		Assert.Equal("Fade3", Texture("Fader", "_SecondaryTex"));
		Run("wait 3");
		Assert.Equal("Fade0", Texture("Fader"));

		Assert.Equal("Unswapped", Texture("Swapper"));
		// Setting _lerp to 1 must swap the texture within 0.1 s.
		Part<Renderer>("Swapper").material.SetFloat("_lerp", 1);
		Run("wait 0.1");
		Assert.Equal("Swapped", Texture("Swapper", "_MainTexture"));
	}

	[Fact]
	public void BarSlidesSpinnerSpinsAndSetActiveHides()
	{
		OpenCamera();
		Assert.True(Shown("Shown"));
		Assert.False(Shown("Hidden"));
		Run("show M", "wait 0.5");
		float x = Find("Bar").transform.localPosition.x;
		Run("wait 0.5");
		// The bar's x must grow over half a second.
		Assert.True(Find("Bar").transform.localPosition.x > x);
		Run("show T", "wait 1");
		// After 1 s the spinner's world y angle must fall between 165 and 175 degrees.
		Assert.InRange(Find("Spinner").transform.rotation.eulerAngles.y, 165, 175);
	}
}
