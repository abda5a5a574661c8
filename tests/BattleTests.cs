// The battle, from a real encounter with the Slime north of the entrance. Hits and misses are made
// certain through the data: evasion 0 is never missed, accuracy 1 against evasion 2 always misses.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BattleTests
{
	// The Slime's attacks both Tackle (2 physical); the player never dodges it.
	static void SureHits()
	{
		Program.slime.evasion = 0;
		Program.slime.attack2 = Program.slime.attack1;
		Data.Evasion = 0;
	}

	[Fact]
	public void AttackHitsThenTheEnemyAnswers()
	{
		// MeetSlime runs the setup after New Game has reset the player, so the changes made here
		// last into the battle.
		MeetSlime(SureHits);

		// The short wait lets the player's action play out; the enemy answers only after the
		// longer wait below.
		Run("click Attack", "wait 0.1");
		Assert.Equal("You deal 1 damage ", Text("ActionText"));
		// An unarmed hit of 1 takes the Slime from its full 8 to 7.
		Assert.Equal("Enemy Health: 7 / 8", Text("EnemyHealth"));

		Run("wait 2");
		Assert.Equal("The Enemy attacks you with Tackle and deals 2 damage ", Text("ActionText"));
		// Tackle's 2 physical takes the player from 10 to 8.
		Assert.Equal("Player Health: 8 / 10", Text("PlayerHealth"));
		Run("wait 2");
		// Once the enemy's turn is over, the Attack button is back and a new round can start.
		Assert.NotNull(Find("Attack"));
	}

	[Fact]
	public void AFasterEnemyStrikesFirst()
	{
		// Speed 15 puts the Slime ahead, so its attack shows right after the click and the
		// player's hit comes after it.
		MeetSlime(() => { SureHits(); Program.slime.speed = 15; });

		Run("click Attack");
		Assert.StartsWith("The Enemy attacks you", Text("ActionText"));
		Run("wait 2");
		Assert.Equal("You deal 1 damage ", Text("ActionText"));
	}

	[Fact]
	public void ResistancesCutDamageAndArmorNeverHeals()
	{
		var weapon = ScriptableObject.CreateInstance<WeaponObject>();
		(weapon.physicalDamage, weapon.heatDamage, weapon.coldDamage, weapon.natureDamage, weapon.accuracy) = (2, 10, 8, 3, 90);
		var shield = ScriptableObject.CreateInstance<OffHandObject>();
		shield.armor = 3;
		MeetSlime(() =>
		{
			SureHits();
			(Program.slime.maxHealth, Program.slime.currentHealth, Program.slime.armor, Program.slime.heatResistance, Program.slime.coldResistance) = (30, 30, 5, 50, 25);
			(Program.slime.attack1.heatDamage, Program.slime.attack1.natureDamage, Program.slime.attack1.heal) = (4, 1, 5);
			Data.playerEquipment.ChangeMainHand(weapon, "w", Data.weaponInventory);
			Data.playerEquipment.ChangeOffHand(shield, "o", Data.weaponInventory);
		});

		Run("click Attack");
		Assert.Equal("You deal 14 damage ", Text("ActionText"));
		Run("wait 2");
		// The expected 5 matches Tackle's physical 2 stopped by the shield's armor 3, with its
		// heat 4 and nature 1 going through.
		Assert.Equal("The Enemy attacks you with Tackle and deals 5 damage ", Text("ActionText"));
	}

	[Fact]
	public void AnAttackBelowTheEnemysEvasionMisses()
	{
		var weapon = ScriptableObject.CreateInstance<WeaponObject>();
		// Accuracy 1 against evasion 2 is the sure miss from the file's opening comment, so the
		// Slime keeps all 8 health.
		weapon.accuracy = 1;
		MeetSlime(() =>
		{
			Program.slime.evasion = 2;
			Data.playerEquipment.ChangeMainHand(weapon, "w", Data.weaponInventory);
		});

		Run("click Attack", "wait 0.1");
		Assert.Equal("Your attack missed ", Text("ActionText"));
		Assert.Equal("Enemy Health: 8 / 8", Text("EnemyHealth"));
	}

	[Fact]
	public void MagicListsTheSpellsAndPaysMana()
	{
		MeetSlime(SureHits);

		Run("click Magic");
		// The spell buttons appear as objects named Label, in this order.
		Assert.Equal(new[] { "Fireball", "Thunder", "Heal" }, Engine.SceneObjects.Where(o => o.name == "Label").Select(o => o.GetComponent<Text>().text));
		Run("click Fireball", "wait 0.1");
		Assert.Equal("You deal 2 damage with Fireball", Text("ActionText"));
		// Fireball costs 3 mana (10 to 7) and deals 2 (8 to 6).
		Assert.Equal(("Enemy Health: 6 / 8", "Mana 7 / 10"), (Text("EnemyHealth"), Text("Mana")));

		Run("wait 4", "click Magic", "click Thunder", "wait 0.1");
		// The wait of 4 covers the enemy's turn; Thunder then takes the Slime from 6 to 2.
		Assert.Equal("Enemy Health: 2 / 8", Text("EnemyHealth"));

		Run("wait 4", "click Magic", "click Heal", "wait 0.1");
		Assert.Equal("You heal yourself for 5", Text("ActionText"));
		// Two Tackles leave the player at 6, and 6 + 5 is held at the maximum of 10; mana drops
		// from 7 to 1 over Thunder and Heal.
		Assert.Equal(("Player Health: 10 / 10", "Mana 1 / 10"), (Text("PlayerHealth"), Text("Mana")));
	}

	[Fact]
	public void ASpellBeyondTheManaLeftIsRefused()
	{
		// 2 mana is below the 3 that Fireball costs.
		MeetSlime(() => Data.CurrentMana = 2);

		Run("click Magic", "click Fireball");
		Assert.Equal("You dont have enought Mana", Text("ActionText"));
		// While the refusal shows, the command buttons are hidden; they return within a second and
		// the Slime is untouched.
		Assert.Null(Find("Attack"));
		Run("wait 1");
		Assert.NotNull(Find("Attack"));
		Assert.Equal("Enemy Health: 8 / 8", Text("EnemyHealth"));
	}

	[Fact]
	public void APotionHealsDropsItsAmountAndPassesTheTurn()
	{
		MeetSlime(() =>
		{
			SureHits();
			Data.playerCurrentHealth = 4;
			Data.potionInventory.AddItem(Program.healthPotion, 2, "Default_Potion");
		});

		Run("click Item");
		Assert.Equal("2", Text("Amount"));
		Run("click Health Potion");
		Assert.Equal("You use a Health Potion and heal for 5", Text("ActionText"));
		Run("wait 4");
		// 4 + 5 = 9, then Tackle's 2 leaves 7.
		Assert.Equal("Player Health: 7 / 10", Text("PlayerHealth"));

		Run("click Item");
		Assert.Equal("1", Text("Amount"));
		Run("click Health Potion", "wait 4");
		// 7 + 5 is held at 10 and Tackle then leaves 8; using the last potion empties its slot and
		// removes its button.
		Assert.Equal("Player Health: 8 / 10", Text("PlayerHealth"));
		Assert.Empty(Data.potionInventory.Container.Items);
		Assert.Null(Find("ItemButton(Clone)"));
	}

	[Fact]
	public void APotionAgainstAFasterEnemyAlsoPassesTheTurn()
	{
		MeetSlime(() =>
		{
			SureHits();
			Program.slime.speed = 15;
			Data.potionInventory.AddItem(Program.healthPotion, 1, "Default_Potion");
		});

		Run("click Item", "click Health Potion", "wait 4");
		Assert.Equal("Player Health: 8 / 10", Text("PlayerHealth"));
		// Against the faster Slime the potion still passes the turn: one Tackle leaves 8 and the
		// Attack button returns.
		Assert.NotNull(Find("Attack"));
	}

	[Fact]
	public void WinningGivesExpAndALevelAndTheEnemyStaysGone()
	{
		MeetSlime(() =>
		{
			SureHits();
			(Program.slime.maxHealth, Program.slime.currentHealth) = (1, 1);
			// 90 + 40 = 130 passes the 100 needed, leaving 30 toward the new maximum of 200, and
			// max health rises to 15.
			Data.CurrentExp = 90;
		});

		Run("click Attack", "wait 2.1");
		Assert.Equal("You gain 40 Experience", Text("ActionText"));
		Run("wait 2");
		Assert.Equal("You gain a new Level", Text("ActionText"));
		Run("wait 4");
		Assert.Equal(1, Engine.loadedScene);
		// The overworld reopens where the Slime stood, not at the entrance.
		Assert.Equal(new Vector3(1, 3), Player);
		Assert.Equal((2, 30, 200, 15), (Data.CurrentLevel, Data.CurrentExp, Data.MaxExp, Data.playerMaxHealth));
		// The Slime is marked dead by its id, so reloading the overworld leaves it out.
		Assert.True(WorldData.Instance.GetObjectData("S-1-3").ContainsTag("dead"));
		Run("click Status", "click Back");
		Assert.Null(Find("Slime"));
	}

	[Fact]
	public void WinningAgainstAFasterEnemyAlsoLevelsUp()
	{
		MeetSlime(() =>
		{
			SureHits();
			(Program.slime.speed, Program.slime.maxHealth, Program.slime.currentHealth) = (15, 1, 1);
			Data.CurrentExp = 90;
		});

		Run("click Attack", "wait 10");
		// The wait of 10 covers the Slime's first strike, the player's hit and both reward
		// messages.
		Assert.Equal((1, 2), (Engine.loadedScene, Data.CurrentLevel));
	}

	[Fact]
	public void LosingShowsDeathAndTheMenuStartsOver()
	{
		MeetSlime(() => { SureHits(); Data.playerCurrentHealth = 1; });

		Run("click Attack", "wait 4");
		// Health 1 cannot survive Tackle's 2.
		Assert.Equal("Youre Dead", Text("ActionText"));
		Run("wait 2.1");
		// Scene 0 is the menu; New Game from there gives back full health.
		Assert.Equal(0, Engine.loadedScene);
		Run("click New Game");
		Assert.Equal((1, 10), (Engine.loadedScene, Data.playerCurrentHealth));
	}

	[Fact]
	public void EscapeKeepsTheHealthLostAndReturnsToTheEntrance()
	{
		MeetSlime(SureHits);

		Run("click Attack", "wait 4", "click Escape");
		Assert.Equal(1, Engine.loadedScene);
		Assert.Equal(new Vector3(1, 2), Player);
		// Escape returns to the entrance, not to the Slime's tile, and the 2 lost to Tackle stays
		// lost.
		Assert.Equal(8, Data.playerCurrentHealth);
	}
}
