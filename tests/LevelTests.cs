/*
 * Exercises level changes, ad handling and the loading screen. One test plays a whole scripted
 * session through Program.Play; the others build a scene object by object, advance game time with
 * Engine.Step and Engine.Run, and read console output captured by Output. Together they check when
 * nextScene loads a level, how LoadingScript waits for the interstitial, how MyAdsManager reloads
 * and caps interstitials, and how GameManager's static ad calls and quit dialog behave.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void SampleGoesHomeLoadingPlay2AndBackHome()
	{
		// The script taps Play, waits 2 seconds, drags three items into the Bag, taps btnNext,
		// then taps "Pencl", a name with no object, which must print a message rather than fail.
		string output = Output(() => Program.Play(new StringReader("tap Play\nwait 2\ndrag Book Bag\ndrag Pencil Bag\ndrag Ruler Bag\ntap btnNext\ntap Pencl\n")));
		var lines = output.Split('\n');
		// Expected order: Home, then Loading after Play, then Play2, then Home again after
		// btnNext.
		Assert.Equal(new[] { "Level: Home", "Level: Loading", "Level: Play2", "Level: Home" }, lines.Where(l => l.StartsWith("Level:")));
		Assert.Contains("Ad: interstitial shown", lines);
		// One drop sound for each of the three dragged items.
		Assert.Equal(3, lines.Count(l => l == "Sound: drop"));
		Assert.Contains("No Pencl in the scene", lines);
	}

	/// <summary>
	/// Rows: a plain load of the named level; with useLoad, the "Loading" level is loaded and the
	/// target is left in GameManager.nextLevelname; an empty name loads nothing.
	/// </summary>
	[Theory]
	[InlineData("Target", false, "Target")]
	[InlineData("Target", true, "Loading")]
	[InlineData("", false, null)]
	public void TapLoadsTheLevelAfterThePulse(string nameLever, bool useLoad, string loaded)
	{
		var par = new GameObject("par") { tag = "par" };
		var button = Program.Thing("button", 0, 0);
		var next = button.AddComponent<nextScene>();
		next.nameLever = nameLever;
		next.autoPlay = false;
		next.useLoad = useLoad;
		next.thing2Destroy = new[] { new GameObject("other") };
		Engine.Step();
		Program.Tap(button);
		// Running 0.9 s and then 0.2 s brackets the load: nothing is loaded 0.9 s after the tap,
		// and the level must be loaded by 1.1 s.
		Engine.Run(0.9f);
		Assert.Null(Application.loadedLevelName);
		Assert.True(par != null);
		Engine.Run(0.2f);
		Assert.Equal(loaded, Application.loadedLevelName);
		// nextLevelname is only expected to be set when the load goes through the loading screen.
		Assert.Equal(useLoad ? nameLever : null, GameManager.nextLevelname);
	}

	/// <summary>The "Loading" scene's objects but the LoadingScript; returns the panel's Animator.</summary>
	static Animator LoadingScene(int caseToUse)
	{
		// Whatever the loading screen loads must come out as "Next".
		GameManager.nextLevelname = "Next";
		var app = new GameObject("LoadAdsApp");
		app.AddComponent<MyAdsManager>();
		app.AddComponent<LoadRemotePolicy>().caseToUse = caseToUse;
		new GameObject("Canvas");
		var panel = new GameObject("panel").AddComponent<Animator>();
		Engine.Step();
		return panel;
	}

	/// <summary>
	/// Rows: case 2 with a ready ad shows it and loads after 2 s; case 2 without one shows nothing
	/// and loads after 5 s; case 3 shows the ad and loads within the first 0.2 s.
	/// </summary>
	[Theory]
	[InlineData(2, true, 2f)]
	[InlineData(2, false, 5f)]
	[InlineData(3, true, 0f)]
	public void LoadingShowsTheAdAndLoadsTheNextLevel(int caseToUse, bool adLoaded, float seconds)
	{
		LoadingScene(caseToUse);
		// An interstitial built from "none" is one the test expects never to be shown.
		if (!adLoaded) MyAdsManager.interstitial = new InterstitialAd("none");
		new GameObject("Loading").AddComponent<LoadingScript>();
		// Output from just before the expected time and from 0.2 s later is joined, so the ad
		// check covers both runs.
		string output = Output(() => Engine.Run(seconds - 0.1f));
		Assert.Null(Application.loadedLevelName);
		output += Output(() => Engine.Run(0.2f));
		Assert.Equal("Next", Application.loadedLevelName);
		Assert.Equal(adLoaded, output.Contains("Ad: interstitial shown"));
	}

	[Fact]
	public void LoadingCaseOneBringsTheCanvasBack()
	{
		// Case 1 hides the Canvas after one step and must show it again by 0.5 s, with the panel's
		// Animator enabled at speed 0.4.
		Animator panel = LoadingScene(1);
		var canvas = GameObject.Find("Canvas");
		new GameObject("Loading").AddComponent<LoadingScript>();
		Engine.Step();
		Assert.False(canvas.activeSelf);
		Engine.Run(0.5f);
		Assert.True(canvas.activeSelf);
		Assert.True(panel.enabled);
		Assert.Equal(0.4f, panel.speed, 3);
	}

	[Fact]
	public void ClosedInterstitialIsReloadedAndFourAreShownAtMost()
	{
		new GameObject("LoadAdsApp").AddComponent<MyAdsManager>();
		Engine.Step();
		InterstitialAd first = MyAdsManager.interstitial;
		// Five calls show only four ads, and the closed interstitial is replaced by a new loaded
		// one.
		string output = Output(() => { for (int i = 0; i < 5; i++) MyAdsManager.ShowInterStitial(); });
		Assert.NotSame(first, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		Assert.Equal(4, output.Split('\n').Count(l => l == "Ad: interstitial shown"));
		Assert.Equal(4, MyAdsManager.GetNumAdsShow());
		Assert.Contains("OpenURL: " + MyAdsManager.myURL, Output(MyAdsManager.ShowMoreGame));
	}

	[Fact]
	public void GameManagerHandsAdsOnAndShowsTheQuitDialog()
	{
		new GameObject("LoadAdsApp").AddComponent<MyAdsManager>();
		var quit = new GameObject("QuitDialog");
		quit.SetActive(false);
		GameManager game = Program.Manager();
		game.QuitDialog = quit;
		Engine.Step();
		// The exact output pins the order: each static call is printed as it happens, and
		// showQuitDialog adds "close called" and activates the dialog.
		string output = Output(() => { GameManager.ShowBanner(); GameManager.HideBanner(); GameManager.ShowInterStitial(); game.showQuitDialog(); });
		Assert.Equal("Ad: banner shown\nAd: banner hidden\nAd: interstitial shown\nclose called\n", output);
		Assert.True(quit.activeSelf);
	}
}
