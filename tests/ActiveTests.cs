using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActiveTests : SceneTest
{
	[Fact]
	public void ClickBringsTheHiddenTargetFlyingBack()
	{
		var target = new GameObject("target");
		target.transform.position = new Vector3(1, 1, 0);
		var button = Program.Thing("button", -3, 0);
		var active = button.AddComponent<ActiveOther>();
		active.thing2control = target;
		active.myMode = ActiveOther.ACTIVEMODE.ACTIVE;
		active.useFlyEffect = true;
		active.ActiveOnClick = true;
		// After the first frame the target is expected hidden and 5 units to the right, at (6, 1,
		// 0); 1.1 s is 55 frames of 0.02 s, long enough for it to be active and back at (1, 1, 0).
		Engine.Step();
		Assert.False(target.activeSelf);
		Assert.Equal(new Vector3(6, 1, 0), target.transform.position);
		Program.Tap(button);
		Engine.Run(1.1f);
		Assert.True(target.activeSelf);
		Assert.Equal(new Vector3(1, 1, 0), target.transform.position);
	}

	[Fact]
	public void LastChildGoneHidesTheTargetOnce()
	{
		var target = new GameObject("target");
		var box = new GameObject("box");
		var toy = new GameObject("toy");
		toy.transform.parent = box.transform;
		var active = box.AddComponent<ActiveOther>();
		active.thing2control = target;
		active.ActiveIfNoChild = true;
		var remover = Program.Thing("remover", 0, 0);
		remover.AddComponent<DelOtherOnTouch>().thing2Del = toy;
		Engine.Step();
		Assert.True(target.activeSelf);
		Program.Tap(remover);
		Engine.Step();
		Assert.False(target.activeSelf);
		// Shown again by hand, the target must stay shown through one more frame, so the hiding
		// happens once and not on every frame.
		target.SetActive(true);
		Engine.Step();
		Assert.True(target.activeSelf);
	}

	[Fact]
	public void ThingsAreSwitchedByModeAndInOrder()
	{
		var things = new GameObject[5];
		for (int i = 0; i < things.Length; i++) things[i] = Program.Thing("thing" + i, 2 * i, 0);
		things[0].SetActive(false);
		things[2].collider2D.enabled = false;
		var simple = new GameObject("simple").AddComponent<simpleActive>();
		simple.thing2Actives = things;
		simple.mode2Actives = new[] { 0, 1, 2, 3, 4 };
		simple.doSimpleActive();
		// By these asserts, mode 0 makes the inactive thing0 active, 1 hides thing1, 2 enables
		// thing2's collider, 3 disables thing3's, and thing4 with mode 4 keeps both flags on.
		Assert.Equal(new[] { true, false, true, true, true }, System.Array.ConvertAll(things, t => t.activeSelf));
		Assert.Equal(new[] { true, true, true, false, true }, System.Array.ConvertAll(things, t => t.collider2D.enabled));

		var addOn = new GameObject("addOn").AddComponent<ActiveColliderAddOn>();
		addOn.things = new[] { things[3].collider2D, things[2].collider2D };
		things[2].collider2D.enabled = false;
		Engine.Step();
		// Both colliders are off here; each call is expected to enable just the next one in array
		// order, so thing3's comes before thing2's.
		addOn.ActiveNextItem();
		Assert.True(things[3].collider2D.enabled);
		Assert.False(things[2].collider2D.enabled);
		addOn.ActiveNextItem();
		Assert.True(things[2].collider2D.enabled);
	}

	[Fact]
	public void ClickSetsTheAnimatorStage()
	{
		var animator = new GameObject("baby").AddComponent<Animator>();
		var button = Program.Thing("button", 0, 0);
		var active = button.AddComponent<ActiveOtherAnimtaor>();
		active.ani = animator;
		active.ActiveOnClick = true;
		active.targetAnimatorStage = 2;
		Engine.Step();
		// No Step follows the tap, because Tap's press and release each run a frame, and the click
		// is handled in those frames.
		Program.Tap(button);
		Assert.Equal(2, animator.GetInteger("stage"));
	}

	[Fact]
	public void ButtonActsAfterItsDelayAndHides()
	{
		var shown = new GameObject("shown");
		shown.SetActive(false);
		var hidden = new GameObject("hidden");
		var ui = new GameObject("ui");
		Button button = ui.AddComponent<Button>();
		var active = ui.AddComponent<UIActiveButton>();
		active.isActive = true;
		active.DisableAfterTouch = true;
		active.delayActionTime = 0.5f;
		active.thing2Active = new[] { shown };
		active.thing2DisActive = new[] { hidden };
		Engine.Step();
		Assert.True(button.interactable);
		active.DoClickDown();
		Assert.False(button.interactable);
		// 0.4 s (20 frames) stays short of the 0.5 s delay; 0.2 s more passes it, so the changes
		// must show by then.
		Engine.Run(0.4f);
		Assert.False(shown.activeSelf);
		Engine.Run(0.2f);
		Assert.True(shown.activeSelf);
		Assert.False(hidden.activeSelf);
		Assert.False(ui.activeSelf);
	}

	[Fact]
	public void OneChoiceStopsTheVoiceAndEveryChoice()
	{
		var voice = new GameObject("voice").AddComponent<AudioSource>();
		voice.clip = new AudioClip("question", 10);
		voice.Play();
		var choices = new[] { Program.Thing("yes", 0, 0), Program.Thing("no", 2, 0) };
		foreach (var choice in choices) choice.AddComponent<ButtonChooseAddOn>().source2Stop = voice;
		Engine.Step();
		Program.Tap(choices[0]);
		Engine.Step();
		Assert.False(voice.isPlaying);
		Assert.All(choices, choice => Assert.False(choice.collider2D.enabled));
	}
}
