// The menu and the overworld: new game, walking, spawners, picking up, enemies, status and back.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class WorldTests
{
	[Fact]
	public void NewGameOpensTheOverworldAtTheEntranceWithAFreshPlayer()
	{
		// Start without New Game, so the data can be dirtied before New Game has to reset it.
		Start();
		Data.playerCurrentHealth = 3;
		Data.CurrentLevel = 4;
		Data.potionInventory.AddItem(Program.healthPotion, 1, "Default_Potion");
		Data.weaponInventory.AddItem(Program.sword, 1, "s-4-1");
		Data.playerEquipment.ChangeMainHand(Program.sword, "s-4-1", Data.weaponInventory);
		// The potion tagged dead here must come back after New Game.
		WorldData.Instance.GetObjectData("h-1-1").AddTag("dead");

		Run("click New Game");

		Assert.Equal(1, Engine.loadedScene);
		Assert.Equal(new Vector3(1, 2), Player);
		// Health, mana and level all return to their starting values, whatever was set above.
		Assert.Equal((10, 10, 10, 10, 1), (Data.playerCurrentHealth, Data.playerMaxHealth, Data.CurrentMana, Data.MaxMana, Data.CurrentLevel));
		Assert.Empty(Data.potionInventory.Container.Items);
		Assert.Empty(Data.weaponInventory.Container.Items);
		Assert.Null(Data.playerEquipment.mainHandItem);
		Assert.False(WorldData.Instance.GetObjectData("h-1-1").ContainsTag("dead"));
		Assert.NotNull(Find("Health Potion"));
	}

	[Fact]
	public void WalkMovesOneTileAtATimeAndWallsStop()
	{
		NewGame();
		var animator = Find("Player").GetComponent<Animator>();

		// A wall stops the player at the entrance, yet the animator still switches to facing left.
		Walk("Horizontal", -1, 0.2f);
		Assert.Equal(new Vector3(1, 2), Player);
		Assert.True(animator.GetBool("walkLeft"));

		Walk("Horizontal", 1, 0.2f);
		Assert.Equal(new Vector3(2, 2), Player);
		Assert.True(animator.GetBool("walkRight"));
		// Only one walk direction flag is set at a time.
		Assert.False(animator.GetBool("walkLeft"));

		Walk("Vertical", 1, 0.2f);
		Assert.Equal(new Vector3(2, 3), Player);
	}

	/// <summary>
	/// Spawns at (5, 3) on the first load of the overworld; reopening it through Status and Back
	/// brings no second Slime.
	/// </summary>
	[Fact]
	public void SpawnerPutsItsEnemyIntoTheWorldOnTheFirstLoadOnly()
	{
		NewGame();
		Run("wait 0.1");
		var spawned = Find("Slime(Clone)");
		Assert.Equal(new Vector3(5, 3), spawned.transform.position);
		Assert.Equal(Program.slime, spawned.GetComponent<WorldEnemy>().enemy);

		Run("click Status", "click Back", "wait 0.1");
		Assert.Null(Find("Slime(Clone)"));
	}

	[Fact]
	public void PickedUpItemsStackOrTakeASlotAndStayGone()
	{
		NewGame();
		PickUpAll();

		Assert.Equal(2, Slot(Data.potionInventory, Program.healthPotion).amount);
		Assert.Equal(1, Slot(Data.potionInventory, Program.manaPotion).amount);
		// Weapons keep the order they were picked up in along the row, each under its own id.
		Assert.Equal(new[] { "s-4-1", "a-5-1", "o-6-1", "c-7-1" }, Data.weaponInventory.Container.Items.Select(s => s.uniqueID));
		Run("click Status", "click Back");
		// Returning from Status puts the player back at (8, 1) where the walk ended, and no
		// Item-tagged object is left.
		Assert.Equal(new Vector3(8, 1), Player);
		Assert.DoesNotContain(Engine.SceneObjects, o => o.tag == "Item");
	}

	[Fact]
	public void AnItemOfAnotherTypeIsRefusedAndTheGameGoesOn()
	{
		NewGame();
		var odd = ScriptableObject.CreateInstance<ItemObject>();
		// The type is set from a raw number; the test expects pickup to log an
		// InvalidOperationException.
		odd.type = (ItemType)2;
		var item = new GameObject("Odd") { tag = "Item" };
		item.AddComponent<CircleCollider2D>().radius = 0.3f;
		item.AddComponent<WorldItem>().itemData = odd;
		item.transform.position = new Vector3(2, 2);

		Walk("Horizontal", 1, 0.5f);

		Assert.Contains("InvalidOperationException: non accepted type", log.ToString());
		// The walk still ends at (3, 2), so a refused item does not stop the game.
		Assert.Equal(new Vector3(3, 2), Player);
	}

	[Fact]
	public void MeetingAnEnemySavesItAndOpensTheBattle()
	{
		MeetSlime();

		// The encounter is stored under the Slime's id, with its tile (1, 3) as the enemy
		// position.
		Assert.Equal((Program.slime, "S-1-3"), (Data.enemyEncounter, Data.enemyEncounterID));
		Assert.Equal(new Vector2(1, 3), Data.enemyPosition);
		Assert.Equal("Slime", Text("EnemyName"));
		Assert.Equal("Enemy Health: 8 / 8", Text("EnemyHealth"));
	}

	[Fact]
	public void StatusShowsThePlayerAndBackAndEscapeReturn()
	{
		NewGame();
		Walk("Horizontal", 1, 0.2f);

		Run("click Status");
		// Select(Text) turns each label name into the text it shows.
		Assert.Equal(new[] { "Level: 1", "Exp: 0 / 100", "Health: 10 / 10", "Mana: 10 / 10" }, new[] { "Level", "Exp", "Health", "Mana" }.Select(Text));

		Run("click Back");
		Assert.Equal(new Vector3(2, 2), Player);
		// Back returns to where the player was; Escape from Status sends the player to the
		// entrance at (1, 2) instead.
		Run("click Escape", "wait 0.5");
		Assert.Equal(new Vector3(1, 2), Player);
	}
}
