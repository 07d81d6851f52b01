/*
 * Drives gameplay components with simulated touches and drags and with game time, then checks
 * positions, parents, sprites and active flags. The tests cover packing a bag under Play2Manager,
 * matching items to targets in turn under P1Manager, the P5Manager think bubble following the next
 * enabled item, DressUp3 cycling dresses on taps, the move, win and press effects, and graying
 * objects whose collider is off. Objects are placed with Program.Thing at the given coordinates,
 * and positions are compared through At, which keeps z at 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void PackingTheBag()
	{
		// The bag sits at (0, 2) with a 3 by 2 collider, and items are dropped on its position.
		var bag = Program.Thing("Bag", 0, 2);
		bag.collider2D.size = new Vector3(3, 2, 1);
		var btnNext = new GameObject("btnNext");
		btnNext.SetActive(false);
		var manager = new GameObject("manager").AddComponent<Play2Manager>();
		manager.btnNext = btnNext;
		manager.effectObject = Engine.Prefab("effect");
		manager.effectObject.tag = "effect";
		var items = new GameObject[2];
		var checks = new SpriteRenderer[2];
		var hints = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			items[i] = Program.Thing("item" + i, 4 * i - 2, -3);
			items[i].AddComponent<Drag>();
			var changer = items[i].AddComponent<ChangeSpriteWhenMove>();
			changer.stage2 = new Sprite("stage2");
			changer.soundPlay = Program.Clip("drop");
			manager.changer.Add(changer);
			hints[i] = new GameObject("hint" + i);
			var check = new GameObject("check" + i);
			checks[i] = check.AddComponent<SpriteRenderer>();
			check.AddComponent<Checker>().changer = changer;
			check.GetComponent<Checker>().Hint = hints[i];
		}
		Engine.Step();

		// Dropped on the bag at this point, item1 is expected back at its start, (2, -3).
		Program.Drag(items[1], bag.transform.position);
		Assert.Equal(At(2, -3), items[1].transform.position);

		var first = items[0].GetComponent<SpriteRenderer>();
		// Dragging item0 up to (-2, -1) keeps it below the bag; while it is held its sprite is
		// already stage2, and on release it returns to (-2, -3).
		Engine.Press(At(-2, -3));
		Engine.Move(At(-2, -1));
		Assert.Equal("stage2", first.sprite.name);
		Engine.Release();
		Assert.Equal(At(-2, -3), items[0].transform.position);

		// After 2.1 s item0 is parented to the bag, its sprite is back to its own, its check is
		// enabled and its hint hidden, while item1's check stays off and it can still be dragged.
		Program.Drag(items[0], bag.transform.position);
		Engine.Run(2.1f);
		Assert.Same(bag.transform, items[0].transform.parent);
		Assert.Equal("item0", first.sprite.name);
		Assert.True(checks[0].enabled);
		Assert.False(hints[0].activeSelf);
		Assert.False(checks[1].enabled);
		Assert.True(items[1].GetComponent<Drag>().enabled);

		// Packing the last item shows btnNext and spawns exactly one effect.
		Program.Drag(items[1], bag.transform.position);
		Engine.Run(2.1f);
		Assert.Same(bag.transform, items[1].transform.parent);
		Assert.True(btnNext.activeSelf);
		Assert.Single(GameObject.FindGameObjectsWithTag("effect"));
	}

	[Fact]
	public void ItemsGoToTheirTargetsInTurn()
	{
		var think = new GameObject("think");
		var manager = new GameObject("manager").AddComponent<P1Manager>();
		manager.thinkObject = think;
		manager.onThink = think.AddComponent<SpriteRenderer>();
		manager.winChecker = new GameObject("win");
		manager.winChecker.SetActive(false);
		manager.itemsInput = new DragItemToTarget[2];
		for (int i = 0; i < 2; i++)
		{
			manager.itemsInput[i] = Program.Thing("item" + i, 3 * i, -3).AddComponent<DragItemToTarget>();
			manager.itemsInput[i].gameObject.AddComponent<Drag>();
			manager.itemsInput[i].target = Program.Thing("target" + i, 3 * i, 3);
		}
		DragItemToTarget first = manager.itemsInput[0], second = manager.itemsInput[1];
		// At 2.7 s the think bubble is not up yet, and a drag of the first item onto its target is
		// undone.
		Engine.Run(2.7f);
		Program.Drag(first.gameObject, At(0, 3));
		Assert.Equal(At(0, -3), first.transform.position);
		Assert.False(think.activeSelf);

		// By 2.9 s the bubble shows the first item's sprite.
		Engine.Run(0.2f);
		Assert.Equal("item0", manager.onThink.sprite.name);
		// The second item dropped on its target out of turn is not done; the first one is, and the
		// bubble moves on to item1.
		Program.Drag(second.gameObject, At(3, 3));
		Assert.False(second.checkDone());
		Program.Drag(first.gameObject, At(0, 3));
		Assert.True(first.checkDone());
		Assert.Equal("item1", manager.onThink.sprite.name);
		// Within 1.1 s the first item settles on its target at (0, 3) and loses its Drag
		// component.
		Engine.Run(1.1f);
		Assert.Equal(At(0, 3), first.transform.position);
		Assert.True(first.GetComponent<Drag>() == null);

		// Finishing the last item shows winChecker and hides the bubble.
		Program.Drag(second.gameObject, At(3, 3));
		Assert.True(manager.winChecker.activeSelf);
		Assert.False(think.activeSelf);
	}

	[Fact]
	public void ThinkBubbleMovesOnWhenTheNextItemIsSwitchedOn()
	{
		var think = new GameObject("think");
		var manager = new GameObject("manager").AddComponent<P5Manager>();
		manager.thinkObject = think;
		manager.onThink = think.AddComponent<SpriteRenderer>();
		manager.itemsInput = new[] { Program.Thing("cup", 0, 0), Program.Thing("ball", 2, 0) };
		manager.itemsOnThink = new[] { new Sprite("cup"), new Sprite("ball") };
		// After 3.1 s the bubble shows the first sprite and the second item's collider is off;
		// switching it on by hand moves the bubble to the second sprite within one step.
		Engine.Run(3.1f);
		Assert.True(think.activeSelf);
		Assert.Same(manager.itemsOnThink[0], manager.onThink.sprite);
		Assert.False(manager.itemsInput[1].collider2D.enabled);
		manager.itemsInput[1].collider2D.enabled = true;
		Engine.Step();
		Assert.Same(manager.itemsOnThink[1], manager.onThink.sprite);
	}

	[Fact]
	public void TapsTakeTheDressesInTurn()
	{
		Program.Manager();
		var doll = Program.Thing("doll", 0, 3).GetComponent<SpriteRenderer>();
		var shown = new GameObject("shown").AddComponent<SpriteRenderer>();
		shown.enabled = false;
		var hidden = new GameObject("hidden").AddComponent<SpriteRenderer>();
		var button = Program.Thing("dresses", 0, -3);
		var dressUp = button.AddComponent<DressUp3>();
		dressUp.dressTarget = doll;
		dressUp.dresses = new[] { new Sprite("red"), new Sprite("blue") };
		dressUp.effecttemp = Engine.Prefab("sparkle");
		dressUp.thing2Show = new[] { shown };
		dressUp.thing2Hide = new[] { hidden };
		dressUp.sound = Program.Clip("swish");
		Engine.Step();
		// Two dresses and three taps: the third tap wraps around to the first dress.
		foreach (int dress in new[] { 0, 1, 0 })
		{
			Sprite before = doll.sprite;
			// A tap alone does not change the doll; within 1.1 s "swish" plays exactly once and
			// the dress appears.
			Program.Tap(button);
			Assert.Same(before, doll.sprite);
			string output = Output(() => Engine.Run(1.1f));
			Assert.Single(output.Split('\n'), line => line.Trim() == "Sound: swish");
			Assert.Same(dressUp.dresses[dress], doll.sprite);
		}
		Assert.True(shown.enabled);
		Assert.False(hidden.enabled);
	}

	[Fact]
	public void TweenEffects()
	{
		var mover = Program.Thing("mover", 0, 0);
		mover.AddComponent<Drag>();
		var move = mover.AddComponent<MoveEffect>();
		move.startPoint = new GameObject("start").transform;
		move.startPoint.position = At(-5, 0);
		move.endPoint = new GameObject("end").transform;
		move.endPoint.position = At(5, 0);
		move.time = 1;
		var win = Program.Thing("win", 0, 4);
		var mark = new GameObject("mark");
		mark.transform.parent = win.transform;
		win.AddComponent<WinButton>().winEffect = Engine.Prefab("fireworks");
		win.GetComponent<WinButton>().winEffect.tag = "fireworks";
		var thong = Program.Thing("thong", 0, -4);
		thong.transform.localScale = new Vector3(3, 3, 3);
		thong.AddComponent<ThongMui>();
		Engine.Step();
		// One step puts the mover on startPoint; with time 1 it is on endPoint by 1.1 s, and a
		// later drag does not move it.
		Assert.Equal(At(-5, 0), mover.transform.position);
		Assert.False(mark.activeSelf);

		Engine.Run(1.1f);
		Assert.Equal(At(5, 0), mover.transform.position);
		Program.Drag(mover, At(0, -2));
		Assert.Equal(At(5, 0), mover.transform.position);

		// Switching on the win button's child makes isWin true within 0.5 s and spawns one set of
		// fireworks.
		mark.SetActive(true);
		Engine.Run(0.5f);
		Assert.True(win.GetComponent<WinButton>().isWin());
		Assert.Single(GameObject.FindGameObjectsWithTag("fireworks"));

		// A press on the thong scales it from 3 down to 2, and the release scales it back to 3.
		Engine.Press(At(0, -4));
		Assert.Equal(new Vector3(2, 2, 2), thong.transform.localScale);
		Engine.Release();
		Assert.Equal(new Vector3(3, 3, 3), thong.transform.localScale);
	}

	[Fact]
	public void GreyWhenItCannotBeTouched()
	{
		var item = Program.Thing("item", 0, 0);
		item.AddComponent<checkActive>();
		var button = Program.Thing("button", 2, 0);
		button.AddComponent<BlackNWhileButton>();
		// Both start white while their colliders are on, and turn gray one step after the
		// colliders are turned off.
		Engine.Step();
		Assert.Equal(Color.white, item.GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
		item.collider2D.enabled = false;
		button.collider2D.enabled = false;
		Engine.Step();
		Assert.Equal(Color.gray, item.GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.gray, button.GetComponent<SpriteRenderer>().color);
	}
}
