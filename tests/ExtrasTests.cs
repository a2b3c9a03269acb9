/*
 * Checks the Extras scene: item equipping and slot swaps, the debug overlay, a sprite sheet
 * stepper, the tap hint animation and coins placed at particles. Tests load the scene with Do,
 * find components by object name, and read transforms, labels and static state such as
 * UIItemSlot.held and GUILayout.drawn.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ExtrasTests : Scene
{
	/// <summary>
	/// Returns the named object's only child transform, or null when it has none.
	/// </summary>
	static Transform Child(string name) { return Go(name).transform.Cast<Transform>().SingleOrDefault(); }

	[Fact]
	public void InventoryEquipsOnStartAttachesModelsAndSlotsSwapWithTheHeldItem()
	{
		// Loading reports that item ID 99 can't be resolved, yet the other items are still
		// equipped; afterwards no EquipItems component is found.
		Assert.Contains("Can't resolve the item ID of 99", Printed(() => Do("load Extras")));
		Assert.Null(Get<EquipItems>("Character"));
		InvEquipment equipment = Get<InvEquipment>("Character");
		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Shield", equipment.GetItem(InvBaseItem.Slot.Shield).name);
		Assert.Equal("Sword", sword.name);
		Assert.InRange(sword.itemLevel, 5, 10);
		Assert.InRange((int)sword.quality, 0, 11);
		Transform model = Child("RightHand");
		Assert.Equal("SwordModel(Clone)", model.name);
		// One sword shows a model in both the right hand and the back.
		Assert.Equal("SwordModel(Clone)", Child("Back").name);
		Assert.Equal("ShieldModel(Clone)", Child("LeftHand").name);
		Assert.Contains("WeaponLabel: Sword", Host.Show());

		equipment.Equip(new InvGameItem(10, sword.baseItem));
		// Equipping a new item with the same base item keeps the existing model instead of making
		// a new one.
		Assert.Same(model, Child("RightHand"));

		// held is static, so it is cleared first; a click on a filled slot picks its item up, and
		// a click on the other slot drops it there, leaving held empty.
		UIItemSlot.held = null;
		Do("click WeaponSlot OnClick", "click StorageSlot OnClick");
		Assert.Null(UIItemSlot.held);
		Assert.Null(Child("RightHand"));
		Assert.Equal("", Label("WeaponLabel"));
		Assert.Equal("Sword", Label("StorageLabel"));
		Do("click StorageSlot OnClick", "click WeaponSlot OnClick");
		Assert.Equal("Sword", Label("WeaponLabel"));
		Assert.Equal("", Label("StorageLabel"));

		InvDatabase database = Get<InvDatabase>("ItemDatabase");
		InvGameItem[] before = { equipment.GetItem(InvBaseItem.Slot.Weapon), equipment.GetItem(InvBaseItem.Slot.Shield) };
		Do("click RandomItemButton OnClick");
		// Exactly one slot must hold an item that was not there before; its base item is the
		// database entry at its id.
		InvGameItem picked = new[] { equipment.GetItem(InvBaseItem.Slot.Weapon), equipment.GetItem(InvBaseItem.Slot.Shield) }.Single(i => !before.Contains(i));
		Assert.Same(database.items[picked.id], picked.baseItem);
		Assert.InRange(picked.itemLevel, 5, 10);
		Assert.Equal(picked.baseItem.name + "Model(Clone)", Child(picked.baseItem.slot == InvBaseItem.Slot.Shield ? "LeftHand" : "RightHand").name);
	}

	[Fact]
	public void DebugOverlayKeepsTheLast21LinesInOneKeptObjectAndOnlyLogsOutsidePlay()
	{
		for (int i = 1; i <= 25; i++) SidDebug.Log("line " + i);
		GameObject overlay = Go("_NGUI Debug");
		Do("load Extras");
		// The overlay made by the earlier logs survives the scene load and stays the only
		// SidDebug.
		Assert.Same(overlay, Object.FindObjectsOfType(typeof(SidDebug)).Cast<SidDebug>().Single().gameObject);
		Assert.Equal(Enumerable.Range(5, 21).Select(i => "line " + i), GUILayout.drawn);
		Assert.Contains("[debug] line 25", Host.Show());

		Application.isPlaying = false;
		string logged;
		try { logged = Printed(() => SidDebug.Log("quiet")); } finally { Application.isPlaying = true; }
		Do("wait 0.1");
		Assert.Equal("quiet", logged.Trim());
		Assert.Equal("line 25", GUILayout.drawn.Last());

		// Worked example: center (0,0,3) and size (2,4,6) give extents 1 and 2, so the four lines
		// trace x from -1 to 1 and y from -2 to 2 at z 3.
		string lines = Printed(() => SidDebug.DrawBounds(new Bounds(new Vector3(0, 0, 3), new Vector3(2, 4, 6))));
		Assert.Equal(new[] { "DrawLine (-1.0, -2.0, 3.0) (1.0, -2.0, 3.0)", "DrawLine (-1.0, -2.0, 3.0) (-1.0, 2.0, 3.0)",
			"DrawLine (1.0, -2.0, 3.0) (1.0, 2.0, 3.0)", "DrawLine (-1.0, 2.0, 3.0) (1.0, 2.0, 3.0)" },
			lines.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void SmallEffectsStepTheSheetShowAndHideTheTapSpriteAndPlaceTheParticles()
	{
		Do("load Extras");
		Material sheet = Get<Renderer>("SpriteSheet").sharedMaterial;
		// A scale of 0.5 on both axes shows a quarter of the sheet; the offset is unchanged at
		// 0.08 s and has moved by 0.13 s.
		Assert.Equal(new Vector2(0.5f, 0.5f), sheet.mainTextureScale);
		Assert.Equal(new Vector2(0.5f, 0), sheet.mainTextureOffset);
		Do("wait 0.08");
		Assert.Equal(new Vector2(0.5f, 0), sheet.mainTextureOffset);
		Do("wait 0.05");
		Assert.Equal(new Vector2(0, 0.5f), sheet.mainTextureOffset);
		Do("wait 0.25");
		Assert.Equal(new Vector2(0, 0), sheet.mainTextureOffset);

		Assert.False(Active("TapSprite"));
		Do("click TapHint PlayTapAnim", "wait 0.5");
		UISpriteAnimation anim = Get<UISpriteAnimation>("TapSprite");
		Assert.True(anim.frameIndex > 20);
		Do("click TapHint PlayTapAnim");
		// Playing again restarts the animation at frame 1.
		Assert.Equal(1, anim.frameIndex);
		Do("click TapHint EndAnimationEvent");
		Assert.False(Active("TapHint"));
		Assert.False(anim.gameObject.activeSelf);

		float[] z = { 5, 7, 9, 11, 13 };
		ParticleEmitter emitter = Get<ParticleEmitter>("Particles");
		// Particles sit at z 5 to 13 in steps of 2 and are all red, and a coin collider is placed
		// at each particle's depth.
		Assert.Equal(z, emitter.particles.Select(p => p.position.z));
		Assert.All(emitter.particles, p => Assert.Equal(Color.red, p.color));
		Assert.Equal(z, Object.FindObjectsOfType(typeof(Collider)).Where(c => c.name == "CoinCollider(Clone)")
			.Select(c => ((Collider)c).transform.position.z));
	}
}
