using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void PackingTheBag()
	{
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

		Program.Drag(items[1], bag.transform.position);
		Assert.Equal(At(2, -3), items[1].transform.position);

		var first = items[0].GetComponent<SpriteRenderer>();
		Engine.Press(At(-2, -3));
		Engine.Move(At(-2, -1));
		Assert.Equal("stage2", first.sprite.name);
		Engine.Release();
		Assert.Equal(At(-2, -3), items[0].transform.position);

		Program.Drag(items[0], bag.transform.position);
		Engine.Run(2.1f);
		Assert.Same(bag.transform, items[0].transform.parent);
		Assert.Equal("item0", first.sprite.name);
		Assert.True(checks[0].enabled);
		Assert.False(hints[0].activeSelf);
		Assert.False(checks[1].enabled);
		Assert.True(items[1].GetComponent<Drag>().enabled);

		Program.Drag(items[1], bag.transform.position);
		Engine.Run(2.1f);
		Assert.Same(bag.transform, items[1].transform.parent);
		Assert.True(btnNext.activeSelf);
		Assert.Single(GameObject.FindGameObjectsWithTag("effect"));
	}
}
