// The status screen, after every item was picked up in the overworld; and the inventory and
// equipment rules that it rests on.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StatusTests
{
	/// <summary>
	/// The setup runs after every item has been picked up and before the status screen opens, so
	/// its values replace whatever the pickups left.
	/// </summary>
	static void OpenStatus(System.Action setup = null)
	{
		NewGame();
		PickUpAll();
		setup?.Invoke();
		Run("click Status");
	}

	/// <summary>
	/// Finds the equipment button whose second child reads the item name; Single throws if no
	/// button matches or more than one does.
	/// </summary>
	static Color ButtonColour(string item) =>
		Engine.SceneObjects.Single(o => o.name == "EquipmentButton(Clone)" && o.transform.GetChild(1).GetComponent<Text>().text == item).GetComponent<Image>().color;

	/// <summary>
	/// The icon is the first child of the named slot; its alpha shows whether the slot is filled.
	/// </summary>
	static Image SlotIcon(string slot) => Find(slot).transform.GetChild(0).GetComponent<Image>();

	[Fact]
	public void APotionClickedInTheInventoryIsUsed()
	{
		OpenStatus(() => (Data.playerCurrentHealth, Data.CurrentMana) = (4, 8));

		Run("click Inventory");
		// PickUpAll gathers two Health Potions and one Mana Potion, listed in that order.
		Assert.Equal(new[] { "2", "1" }, Engine.SceneObjects.Where(o => o.name == "Amount").Select(o => o.GetComponent<Text>().text));
		Run("click Health Potion", "click Health Potion", "click Mana Potion");
		// Two heals take 4 to 9 and then to the cap of 10; the Mana Potion fills mana from 8 to
		// 10.
		Assert.Equal((10, 10, 30), (Data.playerCurrentHealth, Data.CurrentMana, Data.CurrentExp));
		// Using the second Health Potion removes its entry from the list.
		Assert.False(Shows("Health Potion"));

		Run("click Status");
		Assert.Equal(("Health: 10 / 10", "Exp: 30 / 100"), (Text("Health"), Text("Exp")));
	}

	[Fact]
	public void EquipmentIsListedEquippedReplacedAndUnequipped()
	{
		OpenStatus();

		// Each slot shows only the items that fit it: Shield under Off Hand, Helmet under Head.
		Run("click Equipment", "click Off Hand");
		Assert.True(Shows("Shield"));
		Run("click Head");
		Assert.True(Shows("Helmet"));
		Run("click Main Hand", "click Sword");
		Assert.Equal(Color.red, ButtonColour("Sword"));
		// The equipped item's button turns red and its sprite fills the slot at full alpha.
		Assert.Equal(("Sword", 1f), (SlotIcon("EquipmentSlotMainHand").sprite.name, SlotIcon("EquipmentSlotMainHand").color.a));

		Run("click Axe");
		// Equipping Axe moves the red mark over from Sword.
		Assert.Equal((Color.white, Color.red), (ButtonColour("Sword"), ButtonColour("Axe")));
		Assert.Equal(Program.axe, Data.playerEquipment.mainHandItem);
		Run("click Axe");
		// Clicking the equipped item a second time unequips it, and the slot icon fades to half
		// alpha.
		Assert.Null(Data.playerEquipment.mainHandItem);
		Assert.Equal(0.5f, SlotIcon("EquipmentSlotMainHand").color.a);

		// Unequip clears both hands and every isEquiped flag.
		Run("click Sword", "click Off Hand", "click Shield", "click Unequip");
		Assert.Null(Data.playerEquipment.mainHandItem);
		Assert.Null(Data.playerEquipment.offHandItem);
		Assert.DoesNotContain(Data.weaponInventory.Container.Items, s => s.isEquiped);
	}

	[Fact]
	public void UnequipBeforeAnySlotListClearsEverything()
	{
		OpenStatus();
		// Unequip is reached here before any slot list has been opened on this screen;
		// Debug.LogException writes to the captured log, so an exception would show there.
		Run("click Equipment", "click Main Hand", "click Sword", "click Back", "click Status", "click Unequip");

		Assert.DoesNotContain("Exception", log.ToString());
		Assert.Null(Data.playerEquipment.mainHandItem);
		Assert.DoesNotContain(Data.weaponInventory.Container.Items, s => s.isEquiped);
	}

	[Fact]
	public void TheEquippedWeaponAndOffHandCountInBattle()
	{
		// The same sure hits as the battle tests, set through one tuple.
		OpenStatus(() => (Program.slime.evasion, Program.slime.attack2, Data.Evasion) = (0, Program.slime.attack1, 0));
		Run("click Equipment", "click Main Hand", "click Axe", "click Off Hand", "click Shield", "click Back", "click Escape");
		Walk("Vertical", 1, 0.3f);

		Run("click Attack");
		// With Axe and Shield on, the hit rises to 6 and Tackle's 2 drops to 1.
		Assert.Equal("You deal 6 damage ", Text("ActionText"));
		Run("wait 2");
		Assert.Equal("The Enemy attacks you with Tackle and deals 1 damage ", Text("ActionText"));
	}

	[Fact]
	public void SaveAndLoadRestoreThePotionInventory()
	{
		OpenStatus();

		Run("click Save", "click Inventory", "click Health Potion");
		// Play.Start points persistentDataPath at a fresh temporary folder; the indented JSON
		// saved there still holds the amount from before the potion was used.
		Assert.Contains("\"amount\": 2", File.ReadAllText(Application.persistentDataPath + "/potions.save"));
		Assert.Equal(1, Slot(Data.potionInventory, Program.healthPotion).amount);
		Run("click Load");
		Assert.Equal(2, Slot(Data.potionInventory, Program.healthPotion).amount);
		// Load gives back the same item instance, because the stub writes object fields as
		// instance ids and reads them back as live objects.
		Assert.Same(Program.manaPotion, Data.potionInventory.Container.Items[1].item);
	}

	[Fact]
	public void ExitEndsTheGameAndClearsTheInventories()
	{
		OpenStatus();
		Run("click Equipment", "click Main Hand", "click Sword", "click ItemTest");
		// The ItemTest button prints its message, which lands in the captured log.
		Assert.Contains("Test Button", log.ToString());

		Run("click Exit");
		// Application.Quit sends OnApplicationQuit to the scene objects, then sets Engine.quit.
		Assert.True(Engine.quit);
		Assert.Empty(Data.potionInventory.Container.Items);
		Assert.Empty(Data.weaponInventory.Container.Items);
		Assert.Null(Data.playerEquipment.mainHandItem);
	}

	[Fact]
	public void PotionsStackAndEquipmentTakesASlotEach()
	{
		// Uses Program's inventory directly, without loading any scene.
		var inventory = Program.potionInventory;
		inventory.Clear();
		inventory.AddItem(Program.healthPotion, 1, "Default_Potion");
		inventory.AddItem(Program.healthPotion, 1, "Default_Potion");
		inventory.AddItem(Program.sword, 1, "a");
		inventory.AddItem(Program.sword, 1, "b");
		// The two potions stack into one slot of 2, while each sword has its own id and takes its
		// own slot.
		Assert.Equal(new[] { 2, 1, 1 }, inventory.Container.Items.Select(s => s.amount));

		// RemoveItem gives 1 and then 0; after the second call the slot is gone.
		Assert.Equal(1, inventory.RemoveItem(Program.healthPotion.Id));
		Assert.Equal(0, inventory.RemoveItem(Program.healthPotion.Id));
		Assert.Null(Slot(inventory, Program.healthPotion));
	}

	[Fact]
	public void EquippingOverAnItemClearsTheOldSlot()
	{
		var inventory = Program.weaponInventory;
		inventory.Clear();
		inventory.AddItem(Program.sword, 1, "sword");
		inventory.AddItem(Program.axe, 1, "axe");
		inventory.AddItem(Program.shield, 1, "shield");
		inventory.AddItem(Program.shield, 1, "shield2");
		// Every slot starts marked as equipped, so the test can see which marks get cleared.
		inventory.Container.Items.ForEach(s => s.isEquiped = true);
		var equipment = Program.equipment;
		equipment.ChangeMainHand(Program.sword, "sword", inventory);
		equipment.ChangeOffHand(Program.shield, "shield", inventory);

		equipment.ChangeMainHand(Program.axe, "axe", inventory);
		equipment.ChangeOffHand(Program.shield, "shield2", inventory);
		// The unique id picks the slot: sword and the first shield lose their mark, while axe and
		// shield2 keep theirs.
		Assert.Equal(new[] { false, true, false, true }, inventory.Container.Items.Select(s => s.isEquiped));
		Assert.Equal(("axe", "shield2"), (equipment.mainHandUniqueID, equipment.offHandUniqueID));
	}
}
