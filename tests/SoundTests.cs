/*
 * Checks the game's sound components. GameManager music is held off while a SoundSolo exists, then
 * switched and reported in length, and a touch spawns an effect. BabySoundManager plays its clips
 * through the object's AudioSource. SoundPlayAddon sets an Animator stage for a while, plays only
 * once across addons and can play on destroy; it is also checked with SoundPlayCondition for the
 * sprite, last-child and touch conditions.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	[Fact]
	public void MusicAndGameSounds()
	{
		GameManager game = Program.Manager();
		AudioSource music = game.GetComponent<AudioSource>();
		var track = new AudioClip("track", 60);
		game.backMusic = new[] { music.clip, track };
		game.Au_good = new[] { new AudioClip("good", 2.5f) };
		var solo = new GameObject("solo");
		solo.AddComponent<SoundSolo>();
		Engine.Step();
		Assert.False(music.isPlaying);
		// Destroying the SoundSolo lets the music play again on the next step.
		Object.Destroy(solo);
		Engine.Step();
		Assert.True(music.isPlaying);

		game.changeBackGround(1);
		Assert.Same(track, music.clip);
		Assert.True(music.isPlaying);
		GameManager.PlayGood();
		// getSoundLength reports the length of the good clip just played, 2.5 s.
		Assert.Equal(2.5f, GameManager.getSoundLength());

		Engine.Press(new Vector3(3, 4, 0));
		// A press spawns "TouchEffect(Clone)" at the touched point.
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("TouchEffect(Clone)").transform.position);
	}

	[Fact]
	public void BabySoundsPlayTheirClips()
	{
		var baby = new GameObject("baby");
		AudioSource voice = baby.AddComponent<AudioSource>();
		var sounds = baby.AddComponent<BabySoundManager>();
		sounds.soundSmile = new[] { Program.Clip("smile") };
		sounds.soundSad = new[] { Program.Clip("cry") };
		sounds.soundDrink = Program.Clip("drink");
		sounds.BabySmileSound();
		Assert.Same(sounds.soundSmile[0], voice.clip);
		sounds.BabyCrySound();
		Assert.Same(sounds.soundSad[0], voice.clip);
		sounds.BabyDrinkSound();
		Assert.Same(sounds.soundDrink, voice.clip);
		Assert.True(voice.isPlaying);
		sounds.BabyStopSound();
		Assert.False(voice.isPlaying);
	}

	/// <summary>
	/// Builds a GOOD-mode addon that drives the given Animator after delayTime and plays only once.
	/// </summary>
	static SoundPlayAddon Addon(Animator animator, float delayTime)
	{
		var addon = new GameObject("addon").AddComponent<SoundPlayAddon>();
		addon.mode = SoundPlayAddon.PLAYMODE.GOOD;
		addon.makeAnimation = true;
		addon.ani2Control = animator;
		addon.delayTime = delayTime;
		addon.play1Time = true;
		return addon;
	}

	[Fact]
	public void GoodSoundSetsTheStageForItsLengthAndPlaysOnceOnly()
	{
		Program.Manager();
		var first = new GameObject("first").AddComponent<Animator>();
		var second = new GameObject("second").AddComponent<Animator>();
		Addon(first, 0.5f);
		Addon(second, 1);
		// First addon, 0.5 s delay: stage 0 at 0.4 s, 1 by 0.6 s, back to 0 by 1.6 s; the second,
		// with a 1 s delay, stays at 0.
		Engine.Run(0.4f);
		Assert.Equal(0, first.GetInteger("stage"));
		Engine.Run(0.2f);
		Assert.Equal(1, first.GetInteger("stage"));
		Engine.Run(1);
		Assert.Equal(0, first.GetInteger("stage"));
		Assert.Equal(0, second.GetInteger("stage"));

		// With playOnDel and not playOnStart, the good sound is printed only when the object is
		// destroyed.
		var gone = new GameObject("gone").AddComponent<SoundPlayAddon>();
		gone.mode = SoundPlayAddon.PLAYMODE.GOOD;
		gone.playOnStart = false;
		gone.playOnDel = true;
		Engine.Step();
		Assert.Contains("Sound: good", Output(() => { Object.Destroy(gone.gameObject); Engine.Step(); }));
	}

	[Fact]
	public void SoundFollowsTheSpriteTheLastChildAndTheTouch()
	{
		var shown = new GameObject("shown");
		var sprite = shown.AddComponent<SpriteRenderer>();
		AudioSource hum = shown.AddComponent<AudioSource>();
		hum.clip = Program.Clip("hum");
		shown.AddComponent<SoundPlayCondition>();
		var box = new GameObject("box");
		var toy = new GameObject("toy");
		toy.transform.parent = box.transform;
		AudioSource tune = box.AddComponent<AudioSource>();
		tune.clip = new AudioClip("tune", 10);
		var addon = box.AddComponent<SoundPlayAddon>();
		addon.playOnStart = false;
		addon.playIfNoChild = true;
		addon.stopWhenTouchScreen = true;
		// After one step hum plays because the sprite is shown, while tune waits because the box
		// still has a child.
		Engine.Step();
		Assert.True(hum.isPlaying);
		Assert.False(tune.isPlaying);

		// Hiding the sprite and destroying the last child swap them within 0.1 s: hum stops and
		// tune starts.
		sprite.enabled = false;
		Object.Destroy(toy);
		Engine.Run(0.1f);
		Assert.False(hum.isPlaying);
		Assert.True(tune.isPlaying);
		// A press stops tune, and it stays stopped 0.5 s after the release.
		Engine.Press(new Vector3(5, 5, 0));
		Assert.False(tune.isPlaying);
		Engine.Release();
		Engine.Run(0.5f);
		Assert.False(tune.isPlaying);
	}
}
