using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in has one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, at game time 0, with the game's static state reset.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		GameManager.nextLevelname = null;
		const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(MyAdsManager).GetField("bannerView", hidden).SetValue(null, null);
		typeof(MyAdsManager).GetField("numAdsShow", hidden).SetValue(null, 0);
		typeof(SoundPlayAddon).GetField("isPlay", hidden).SetValue(null, false);
	}

	/// <summary>What the game prints while the action runs.</summary>
	protected static string Output(Action action)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static Vector3 At(float x, float y) { return new Vector3(x, y, 0); }
}
