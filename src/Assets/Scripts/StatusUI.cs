/*
 * Drives a menu with status, potion inventory and equipment windows. Button handlers set static
 * flags, and Update consumes those flags and refreshes every display each frame. One UI button is
 * built per inventory slot and cached in dictionaries keyed by InventorySlot, so later refreshes
 * update existing buttons instead of adding duplicates. Potion buttons apply restore effects to
 * PlayerData and remove themselves when RemoveItem returns 0. Equipment buttons toggle the slot's
 * isEquiped flag and call PlayerData equipment methods chosen by the target slot's GameObject
 * name. Start must run before the first refresh, because it assigns potionInventory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StatusUI : MonoBehaviour
{
	/// <summary>
	/// Assigned from PlayerData in CreateInventoryDisplay. It is read by the per-frame refresh, by
	/// potion use, and by save/load.
	/// </summary>
	InventoryObject potionInventory;
	/// <summary>
	/// Assigned only by CreateInventoryDisplayEquipment, so the equipment refresh and click
	/// handlers rely on a category tab having been opened first.
	/// </summary>
	InventoryObject equipmentInventory;

	/// <summary>
	/// Maps each potion slot to its button so a slot gets at most one. UpdateInventoryDisplay
	/// checks ContainsKey before adding, because Dictionary.Add throws on a key that is already
	/// present.
	/// </summary>
	public Dictionary<InventorySlot, GameObject> inventoryButtonList = new Dictionary<InventorySlot, GameObject>();
	/// <summary>
	/// One cache per equipment category, each filled only by the matching case in
	/// CreateInventoryDisplayEquipment.
	/// </summary>
	public Dictionary<InventorySlot, GameObject> mainHandSlotButtonList = new Dictionary<InventorySlot, GameObject>();
	public Dictionary<InventorySlot, GameObject> offHandSlotButtonList = new Dictionary<InventorySlot, GameObject>();
	public Dictionary<InventorySlot, GameObject> headSlotButtonList = new Dictionary<InventorySlot, GameObject>();
	public Dictionary<InventorySlot, GameObject> bodySlotButtonList = new Dictionary<InventorySlot, GameObject>();
	public Dictionary<InventorySlot, GameObject> bootSlotButtonList = new Dictionary<InventorySlot, GameObject>();

	/// <summary>
	/// Snapshot of PlayerData values, re-read only on the frame the status flag is consumed. The
	/// texts therefore do not follow later changes until the status button is pressed again.
	/// </summary>
	private int currentLevel;
	private int currentExp;
	private int maxExp;
	private int currentHealth;
	private int maxHealth;
	private int currentMana;
	private int maxMana;

	/// <summary>
	/// Static, so the flags are shared by every StatusUI instance. Each is set by a button handler
	/// and reset by Update after it acts.
	/// </summary>
	public static bool statusButtonClicked = false;
	public static bool inventoryButtonClicked = false;
	public static bool equipmentButtonClicked = false;
	public GameObject statusWindow;
	public GameObject inventoryWindow;
	public GameObject equipmentWindow;


	/// <summary>
	/// Its ScrollRect content is repointed to whichever category panel was opened last.
	/// </summary>
	public GameObject scroll;
	public GameObject equipmentPanel;
	public GameObject mainHandSlotPanel;
	public GameObject offHandSlotPanel;
	public GameObject headSlotPanel;
	public GameObject bodySlotPanel;
	public GameObject bootSlotPanel;

	/// <summary>
	/// Instantiated per equipment slot. It needs an Image on child 0, a Text on child 1, a Button
	/// and an InventoryItem.
	/// </summary>
	public GameObject equipmentPrefab;
	/// <summary>
	/// The names of these slot objects are matched in EquipItem and UnequipItem, and the Image on
	/// child 0 shows the equipped item's sprite.
	/// </summary>
	public GameObject mainHandSlot;
	public GameObject offHandSlot;
	public GameObject headSlot;
	public GameObject bodySlot;
	public GameObject bootSlot;

	/// <summary>
	/// Instantiated per potion slot. It needs a name Text on child 0, an amount Text on child 1, a
	/// Button and an InventoryItem.
	/// </summary>
	public GameObject itemButtonPrefab;
	public GameObject panelToAttachButtonsTo;

	public GameObject levelUI;
	public GameObject expUI;
	public GameObject healthUI;
	public GameObject manaUI;

	/// <summary>
	/// Builds the potion buttons once and assigns potionInventory, which Update needs from its
	/// first frame on.
	/// </summary>
	void Start()
	{
		CreateInventoryDisplay();
    }



	void Update()
	{
		if(statusButtonClicked == true)
		{
			statusWindow.SetActive(true);

			// Values are copied only on the click frame. A stat that changes while the window is
			// open shows the old number until the next press.
			currentLevel = PlayerData.Instance.CurrentLevel;
			currentExp = PlayerData.Instance.CurrentExp;
			maxExp = PlayerData.Instance.MaxExp;
			currentHealth = PlayerData.Instance.playerCurrentHealth;
			maxHealth = PlayerData.Instance.playerMaxHealth;
			currentMana = PlayerData.Instance.CurrentMana;
			maxMana = PlayerData.Instance.MaxMana;

			levelUI.GetComponent<Text>().text = "Level: " + currentLevel;
			expUI.GetComponent<Text>().text = "Exp: " + currentExp + " / " + maxExp;
			healthUI.GetComponent<Text>().text = "Health: " + currentHealth + " / " + maxHealth;
			manaUI.GetComponent<Text>().text = "Mana: " + currentMana + " / " + maxMana;

			statusButtonClicked = false;
		}

		if (inventoryButtonClicked == true)
		{
			inventoryWindow.SetActive(true);
			inventoryButtonClicked = false;
		}

		if (equipmentButtonClicked == true)
		{
			equipmentWindow.SetActive(true);
			equipmentButtonClicked = false;
		}

		// Runs every frame whether or not a window is open: it updates amount labels, adds buttons
		// for new potion slots, refreshes equipped-slot icons and tints equipment buttons.
		UpdateInventoryDisplay();
		EquipmentSlotDisplayUpdate();
		UpdateInventoryDisplayEquipment();


	}

	/// <summary>
	/// Scans the potion slots for one whose ID equals the clicked button's itemID and whose item
	/// type prints as "Consumeable", then uses it. Each slot's item is cast to
	/// ConsumeableItemObject before the check, and the scan does not stop after a match.
	/// </summary>
	void ItemButtonOnClick(string name, int amount, GameObject button)
    {

		for (int i = 0; i < potionInventory.Container.Items.Count; i++)
		{
			InventorySlot slot = potionInventory.Container.Items[i];
			ConsumeableItemObject item = (ConsumeableItemObject)slot.item;
			int id = slot.ID;

			if (id == button.GetComponent<InventoryItem>().itemID && item.type.ToString() == "Consumeable")
			{				
				usePotion(button, id);
			}			
		}
    }

	/// <summary>
	/// Looks up the potion in the database by id. Health is capped with Math.Min, and mana with an
	/// if. Example: health 8 of 10 plus restoredHealth 5 gives 13, and Min(10, 13) leaves 10. Exp
	/// is added without any cap.
	/// </summary>
	private void usePotion(GameObject button, int id)
    {
		PotionObject potion = (PotionObject)potionInventory.database.Items[id];

		Debug.Log("Übergebene id :" + id);

		PlayerData.Instance.playerCurrentHealth += potion.restoredHealth;
		PlayerData.Instance.playerCurrentHealth = Math.Min(PlayerData.Instance.playerMaxHealth, PlayerData.Instance.playerCurrentHealth);

		PlayerData.Instance.CurrentMana += potion.restoredMana;
		if (PlayerData.Instance.CurrentMana > PlayerData.Instance.MaxMana)
			PlayerData.Instance.CurrentMana = PlayerData.Instance.MaxMana;

		PlayerData.Instance.CurrentExp += potion.exp;


		// When RemoveItem reports 0, the button is destroyed; otherwise the refresh shows the
		// lower amount on the next frame.
		if (potionInventory.RemoveItem(id) == 0)
		{
			Destroy(button);
		}
	}

	/// <summary>
	/// Updates the amount label of slots that already have a button. Any slot without one gets a
	/// new button, built exactly as in CreateInventoryDisplay, so items added after Start appear
	/// without rebuilding the list.
	/// </summary>
	public void UpdateInventoryDisplay()
	{
		for (int i = 0; i < potionInventory.Container.Items.Count; i++)
		{
			InventorySlot slot = potionInventory.Container.Items[i];

            if (inventoryButtonList.ContainsKey(slot))
			{
				// Child 1 of the prefab holds the amount label.
				inventoryButtonList[potionInventory.Container.Items[i]].transform.GetChild(1).GetComponent<Text>().text = slot.amount.ToString();
			}

			else
			{
                var button = Instantiate(itemButtonPrefab);
                button.transform.SetParent(panelToAttachButtonsTo.transform, false);

                // Get item info from inventory and attach it to button text
                button.transform.GetChild(0).GetComponent<Text>().text = slot.item.name;
                button.transform.GetChild(1).GetComponent<Text>().text = slot.amount.ToString();

                //Add Button listener which calls the function with the item info passed as arguments 
                button.GetComponent<Button>().onClick.AddListener(() => ItemButtonOnClick(slot.item.name, slot.amount, button));
                // The icon comes from the inventory database by item Id, not from the slot's own
                // item object.
                button.GetComponent<Button>().image.sprite = potionInventory.database.GetItem[slot.item.Id].sprite;					
				button.GetComponent<InventoryItem>().itemID = slot.item.Id;

                inventoryButtonList.Add(slot, button);
            }

			
		}
    }

	/// <summary>
	/// Switches the window on while the buttons are built and off at the end, so it starts hidden
	/// after Start.
	/// </summary>
	public void CreateInventoryDisplay()
	{
		potionInventory = PlayerData.Instance.potionInventory;

		inventoryWindow.SetActive(true);

		foreach (InventorySlot slot in potionInventory.Container.Items)
		{
            var button = Instantiate(itemButtonPrefab);
            button.transform.SetParent(panelToAttachButtonsTo.transform, false);

            // Get item info from inventory and attach it to button text
            button.transform.GetChild(0).GetComponent<Text>().text = slot.item.name;
            button.transform.GetChild(1).GetComponent<Text>().text = slot.amount.ToString();

            //Add Button listener which calls the function with the item info passed as arguments 
            button.GetComponent<Button>().onClick.AddListener(() => ItemButtonOnClick(slot.item.name, slot.amount, button));
            button.GetComponent<Button>().image.sprite = potionInventory.database.GetItem[slot.item.Id].sprite;					
			button.GetComponent<InventoryItem>().itemID = slot.item.Id;

            inventoryButtonList.Add(slot, button);
        }

		inventoryWindow.SetActive(false);
	}

	/// <summary>
	/// Points the scroll view at the panel for the given category. It then adds a button for each
	/// equipment slot whose subType matches and that has no cached button yet, so repeated calls
	/// add only new slots. MainHand accepts both "MainHandOne" and "MainHandTwo"; an unknown type
	/// string does nothing.
	/// </summary>
	public void CreateInventoryDisplayEquipment(string type)
	{
		equipmentInventory = PlayerData.Instance.weaponInventory;

		switch (type)
		{
			case "MainHand":
				scroll.GetComponent<ScrollRect>().content = mainHandSlotPanel.GetComponent<RectTransform>();

				foreach (InventorySlot slot in equipmentInventory.Container.Items)
                {
					// Every equipment slot is cast to EquipmentItemObject, so the weapon inventory
					// is expected to hold only that item type.
					EquipmentItemObject item = ((EquipmentItemObject)slot.item);

					if ((item.subType.ToString() == "MainHandOne" || (item.subType.ToString() == "MainHandTwo")) && !mainHandSlotButtonList.ContainsKey(slot))
					{

						var button = Instantiate(equipmentPrefab);

						button.transform.SetParent(mainHandSlotPanel.transform, false);
						button.transform.position = button.transform.GetComponentInParent<Transform>().position;

						// Get item info from inventory and attach it to button text
						button.transform.GetChild(0).GetComponent<Image>().sprite = equipmentInventory.database.GetItem[slot.item.Id].sprite;
						button.transform.GetChild(1).GetComponent<Text>().text = slot.item.name;
						button.GetComponent<InventoryItem>().itemID = slot.item.Id;
						button.GetComponent<InventoryItem>().item = slot.item;
						// Storing the slot's uniqueID lets the click handler find the exact slot
						// even when two slots hold the same item Id.
						button.GetComponent<InventoryItem>().uniqueID = slot.uniqueID;
						

                        //Add Button listener which calls the function with the item info passed as arguments 
                        button.GetComponent<Button>().onClick.AddListener(() => EquipmentButtonOnClick(button, mainHandSlot));

						mainHandSlotButtonList.Add(slot, button);
                    }
                }
				break;
			case "OffHand":
				scroll.GetComponent<ScrollRect>().content = offHandSlotPanel.GetComponent<RectTransform>();

                foreach (InventorySlot slot in equipmentInventory.Container.Items)
                {
					if (((EquipmentItemObject)slot.item).subType.ToString() == "OffHand" && !offHandSlotButtonList.ContainsKey(slot))
					{

						var button = Instantiate(equipmentPrefab);

						button.transform.SetParent(offHandSlotPanel.transform, false);
						button.transform.position = button.transform.GetComponentInParent<Transform>().position;

						// Get item info from inventory and attach it to button text
						button.transform.GetChild(0).GetComponent<Image>().sprite = equipmentInventory.database.GetItem[slot.item.Id].sprite;
						button.transform.GetChild(1).GetComponent<Text>().text = slot.item.name;
						button.GetComponent<InventoryItem>().itemID = slot.item.Id;
						button.GetComponent<InventoryItem>().item = slot.item;
						button.GetComponent<InventoryItem>().uniqueID = slot.uniqueID;


                        //Add Button listener which calls the function with the item info passed as arguments 
                        button.GetComponent<Button>().onClick.AddListener(() => EquipmentButtonOnClick(button, offHandSlot));

						offHandSlotButtonList.Add(slot, button);
                    }
                }
				break;
			case "Head":
				scroll.GetComponent<ScrollRect>().content = headSlotPanel.GetComponent<RectTransform>();

                foreach (InventorySlot slot in equipmentInventory.Container.Items)
                {
					if (((EquipmentItemObject)slot.item).subType.ToString() == "Head" && !headSlotButtonList.ContainsKey(slot))
					{

						var button = Instantiate(equipmentPrefab);

						button.transform.SetParent(headSlotPanel.transform, false);
						button.transform.position = button.transform.GetComponentInParent<Transform>().position;

						// Get item info from inventory and attach it to button text
						button.transform.GetChild(0).GetComponent<Image>().sprite = equipmentInventory.database.GetItem[slot.item.Id].sprite;
						button.transform.GetChild(1).GetComponent<Text>().text = slot.item.name;
						button.GetComponent<InventoryItem>().itemID = slot.item.Id;
						button.GetComponent<InventoryItem>().item = slot.item;
						button.GetComponent<InventoryItem>().uniqueID = slot.uniqueID;


                        //Add Button listener which calls the function with the item info passed as arguments 
                        button.GetComponent<Button>().onClick.AddListener(() => EquipmentButtonOnClick(button, headSlot));

						headSlotButtonList.Add(slot, button);
                    }
                }
				break;
			case "Body":
				scroll.GetComponent<ScrollRect>().content = bodySlotPanel.GetComponent<RectTransform>();

                foreach (InventorySlot slot in equipmentInventory.Container.Items)
                {
					if (((EquipmentItemObject)slot.item).subType.ToString() == "Body" && !bodySlotButtonList.ContainsKey(slot))
					{

						var button = Instantiate(equipmentPrefab);

						button.transform.SetParent(bodySlotPanel.transform, false);
						button.transform.position = button.transform.GetComponentInParent<Transform>().position;

						// Get item info from inventory and attach it to button text
						button.transform.GetChild(0).GetComponent<Image>().sprite = equipmentInventory.database.GetItem[slot.item.Id].sprite;
						button.transform.GetChild(1).GetComponent<Text>().text = slot.item.name;
						button.GetComponent<InventoryItem>().itemID = slot.item.Id;
						button.GetComponent<InventoryItem>().item = slot.item;
						button.GetComponent<InventoryItem>().uniqueID = slot.uniqueID;


                        //Add Button listener which calls the function with the item info passed as arguments 
                        button.GetComponent<Button>().onClick.AddListener(() => EquipmentButtonOnClick(button, bodySlot));

						bodySlotButtonList.Add(slot, button);
                    }
                }
				break;
			case "Boot":
				scroll.GetComponent<ScrollRect>().content = bootSlotPanel.GetComponent<RectTransform>();

                foreach (InventorySlot slot in equipmentInventory.Container.Items)
                {
					if (((EquipmentItemObject)slot.item).subType.ToString() == "Boot" && !bootSlotButtonList.ContainsKey(slot))
					{

						var button = Instantiate(equipmentPrefab);

						button.transform.SetParent(bootSlotPanel.transform, false);
						button.transform.position = button.transform.GetComponentInParent<Transform>().position;

						// Get item info from inventory and attach it to button text
						button.transform.GetChild(0).GetComponent<Image>().sprite = equipmentInventory.database.GetItem[slot.item.Id].sprite;
						button.transform.GetChild(1).GetComponent<Text>().text = slot.item.name;
						button.GetComponent<InventoryItem>().itemID = slot.item.Id;
						button.GetComponent<InventoryItem>().item = slot.item;
						button.GetComponent<InventoryItem>().uniqueID = slot.uniqueID;


                        //Add Button listener which calls the function with the item info passed as arguments 
                        button.GetComponent<Button>().onClick.AddListener(() => EquipmentButtonOnClick(button, bootSlot));

						bootSlotButtonList.Add(slot, button);
                    }
                }
				break;
			default: break;
		}
	}

	/// <summary>
	/// Tints each cached button red when its slot is equipped and white otherwise. Only the
	/// main-hand and off-hand panels are checked, and the main-hand one wins when both are active.
	/// </summary>
	public void UpdateInventoryDisplayEquipment()
	{

		if (mainHandSlotPanel.activeSelf == true)
		{
			for (int i = 0; i < equipmentInventory.Container.Items.Count; i++)
			{
				InventorySlot slot = equipmentInventory.Container.Items[i];

				if (mainHandSlotButtonList.ContainsKey(slot))
				{
					if (slot.isEquiped == true)
					{
						mainHandSlotButtonList[slot].GetComponent<Image>().color = Color.red;
					}

					else
					{
						mainHandSlotButtonList[slot].GetComponent<Image>().color = Color.white;
					}
				}
			}
		}

		else if (offHandSlotPanel.activeSelf == true)
		{
			for (int i = 0; i < equipmentInventory.Container.Items.Count; i++)
			{
				InventorySlot slot = equipmentInventory.Container.Items[i];

				if (offHandSlotButtonList.ContainsKey(slot))
				{
					if (slot.isEquiped == true)
					{
						offHandSlotButtonList[slot].GetComponent<Image>().color = Color.red;
					}

					else
					{
						offHandSlotButtonList[slot].GetComponent<Image>().color = Color.white;
					}
				}
			}
        }
	}

	/// <summary>
	/// Shows the equipped item's sprite at full opacity. With nothing equipped, the previous sprite
	/// is kept but faded to half opacity. Color is a struct, so it is copied, its alpha changed,
	/// and the copy assigned back.
	/// </summary>
	public void EquipmentSlotDisplayUpdate()
	{
		if (PlayerData.Instance.playerEquipment.mainHandItem != null)
		{
			mainHandSlot.transform.GetChild(0).GetComponent<Image>().sprite = PlayerData.Instance.playerEquipment.mainHandItem.sprite;
			Color equiped = (mainHandSlot.transform.GetChild(0).GetComponent<Image>().color);
			equiped.a = 1;
			mainHandSlot.transform.GetChild(0).GetComponent<Image>().color = equiped;
        }


		else
		{
            Color unequiped = (mainHandSlot.transform.GetChild(0).GetComponent<Image>().color);
            unequiped.a = 0.5f;
            mainHandSlot.transform.GetChild(0).GetComponent<Image>().color = unequiped;
		}

        if (PlayerData.Instance.playerEquipment.offHandItem != null)
        {
            offHandSlot.transform.GetChild(0).GetComponent<Image>().sprite = PlayerData.Instance.playerEquipment.offHandItem.sprite;
            Color equiped = (offHandSlot.transform.GetChild(0).GetComponent<Image>().color);
            equiped.a = 1;
            offHandSlot.transform.GetChild(0).GetComponent<Image>().color = equiped;
        }

        else
		{
            Color unequiped = (offHandSlot.transform.GetChild(0).GetComponent<Image>().color);
            unequiped.a = 0.5f;
            offHandSlot.transform.GetChild(0).GetComponent<Image>().color = unequiped;
        }
	}

	/// <summary>
	/// Finds the slot whose uniqueID matches the button's and flips its isEquiped flag before
	/// calling Unequip or Equip for the target slot. The loop keeps running after a match.
	/// </summary>
	public void EquipmentButtonOnClick(GameObject button, GameObject slot)
	{
		foreach (InventorySlot inventorySlot in equipmentInventory.Container.Items)
		{
			var uniqueID = inventorySlot.uniqueID;

			Debug.Log("Onclick");
			if (uniqueID == button.GetComponent<InventoryItem>().uniqueID)
			{
				if (inventorySlot.isEquiped == true)
				{
					inventorySlot.isEquiped = false;

					UnequipItem(slot);
				}

				else
				{
					inventorySlot.isEquiped = true;

					EquipItem((EquipmentItemObject)button.GetComponent<InventoryItem>().item, uniqueID, slot);
				}
			}
		}
	}

	/// <summary>
	/// Dispatches on the slot object's name. Names other than the two listed leave PlayerData
	/// untouched, while the caller has already cleared isEquiped.
	/// </summary>
	public void UnequipItem(GameObject slot)
	{
		switch (slot.name)
		{
			case "EquipmentSlotMainHand":
				PlayerData.Instance.playerEquipment.UnequipMain();
				break;

			case "EquipmentSlotOffHand":
				PlayerData.Instance.playerEquipment.UnequipOff();
				break;
		}
	}

	/// <summary>
	/// Like UnequipItem, only the two named slots reach PlayerData; the head, body and boot slots
	/// change only the isEquiped flag.
	/// </summary>
	public void EquipItem(EquipmentItemObject item, string uniqueID, GameObject slot)
	{
		switch (slot.name)
		{
			case "EquipmentSlotMainHand":
				PlayerData.Instance.playerEquipment.ChangeMainHand(item, uniqueID, equipmentInventory);
				break;

			case "EquipmentSlotOffHand":
				Debug.Log("Offhand");
				Debug.Log(item.name);
				PlayerData.Instance.playerEquipment.ChangeOffHand(item, uniqueID, equipmentInventory);
				break;
		}
	}

	/// <summary>
	/// Reads weaponInventory straight from PlayerData, so it works even before any equipment tab
	/// has set equipmentInventory.
	/// </summary>
	public void ClearEquipment()
	{
		foreach (InventorySlot slot in PlayerData.Instance.weaponInventory.Container.Items)
		{
			slot.isEquiped = false;
		}
	}

	public void BackButton()
	{	
		// Loads the scene at build index 1.
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// Hides the other windows and shows this one; the flag makes Update activate the same window
	/// again on the next frame.
	/// </summary>
	public void InventoryButton()
	{
		statusWindow.SetActive(false);
		equipmentWindow.SetActive(false);
		inventoryWindow.SetActive(true);
		inventoryButtonClicked = true;
	}

	public void StatusButton()
	{
		inventoryWindow.SetActive(false);
		equipmentWindow.SetActive(false);
		statusWindow.SetActive(true);
		statusButtonClicked = true;
	}

	/// <summary>
	/// Shows the window directly. Because the flag is left false, Update does not act on it.
	/// </summary>
	public void EquipmentButton()
	{
		statusWindow.SetActive(false);
		inventoryWindow.SetActive(false);
		equipmentWindow.SetActive(true);
		equipmentButtonClicked = false;
	}

	/// <summary>
	/// Only the potion inventory is saved and loaded here; equipment state is not touched.
	/// </summary>
	public void SaveButton()
    {
		potionInventory.Save();
		Debug.Log("Inventory Saved");
    }

	public void LoadButton()
    {
		potionInventory.Load();
		Debug.Log("Inventory Loaded");
    }

	public void ExitButton()
    {
		// Application.Quit has no effect inside the editor, so only the log line is seen there.
		Application.Quit();
		Debug.Log("Exit Application");
    }

	public void ItemTestButton()
	{
		Debug.Log("Test Button");
	}

	/// <summary>
	/// Clears PlayerData's equipment, then resets every isEquiped flag so the icons and tints match
	/// on the next refresh.
	/// </summary>
	public void UnequipButton()
	{
		PlayerData.Instance.playerEquipment.Clear();
		ClearEquipment();
	}

	/// <summary>
	/// Each category button hides the four other panels, shows its own, then builds any missing
	/// buttons for that category.
	/// </summary>
	public void EquipmentWeaponSlot1Button()
	{
		offHandSlotPanel.SetActive(false);
		headSlotPanel.SetActive(false);
		bodySlotPanel.SetActive(false);
		bootSlotPanel.SetActive(false);
		mainHandSlotPanel.SetActive(true);
		CreateInventoryDisplayEquipment("MainHand");
	}

	public void EquipmentWeaponSlot2Button()
	{
		mainHandSlotPanel.SetActive(false);
		headSlotPanel.SetActive(false);
		bodySlotPanel.SetActive(false);
		bootSlotPanel.SetActive(false);
		offHandSlotPanel.SetActive(true);
		CreateInventoryDisplayEquipment("OffHand");
	}

	public void EquipmentHeadSlotButton()
	{
		mainHandSlotPanel.SetActive(false);
		offHandSlotPanel.SetActive(false);
		bodySlotPanel.SetActive(false);
		bootSlotPanel.SetActive(false);
		headSlotPanel.SetActive(true);
		CreateInventoryDisplayEquipment("Head");
	}

	public void EquipmentBodySlotButton()
	{
		mainHandSlotPanel.SetActive(false);
		offHandSlotPanel.SetActive(false);
		headSlotPanel.SetActive(false);
		bootSlotPanel.SetActive(false);
		bodySlotPanel.SetActive(true);
		CreateInventoryDisplayEquipment("Body");
	}

	public void EquipmentBootSlotButton()
	{
		mainHandSlotPanel.SetActive(false);
		offHandSlotPanel.SetActive(false);
		headSlotPanel.SetActive(false);
		bodySlotPanel.SetActive(false);
		bootSlotPanel.SetActive(true);
		CreateInventoryDisplayEquipment("Boot");
	}

}
