/*
 * Stores the equipped main-hand and off-hand items, each with the unique ID of the inventory slot
 * it came from. Changing a hand clears isEquiped on the slot holding the old item, then stores the
 * new one. Battle reads damage, accuracy and armor through the getters.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Equipment", menuName = "Inventory System/Equipment")]
public class EquipmentSystem : ScriptableObject
{
    [Header("MainHand")]
    public EquipmentItemObject mainHandItem;
    public string mainHandUniqueID;
    [Header("OffHand")]
    public EquipmentItemObject offHandItem;
    public string offHandUniqueID;
    /// <summary>
    /// If a main-hand item is already present, every slot whose uniqueID matches the old ID is
    /// marked unequipped. The new slot's flag is not set here.
    /// </summary>
    public void ChangeMainHand(EquipmentItemObject item, string uniqueID, InventoryObject inventory)
    {
        if (mainHandItem != null)
        {
            foreach (InventorySlot slot in inventory.Container.Items)
            {
                if (slot.uniqueID == mainHandUniqueID)
                {
                    slot.isEquiped = false;
                }
            }
            mainHandItem = item;
            mainHandUniqueID = uniqueID;
        }
        else
        {
            mainHandItem = item;
            mainHandUniqueID = uniqueID;
        }
    }
    public void ChangeOffHand(EquipmentItemObject item, string uniqueID, InventoryObject inventory)
    {
        if (offHandItem != null)
        {
            foreach (InventorySlot slot in inventory.Container.Items)
            {
                if (slot.uniqueID == offHandUniqueID)
                {
                    slot.isEquiped = false;
                }
            }
            offHandItem = item;
            offHandUniqueID = uniqueID;
        }
        else
        {
            offHandItem = item;
            offHandUniqueID = uniqueID;
        }
    }
    /// <summary>
    /// Clears the hand without touching any slot's isEquiped flag.
    /// </summary>
    public void UnequipMain()
    {
        mainHandItem = null;
        mainHandUniqueID = null;
    }
    public void UnequipOff()
    {
        offHandItem = null;
        offHandUniqueID = null;
    }
    public void Clear()
    {
        mainHandItem = null;
        mainHandUniqueID = null;
        offHandItem = null;
        offHandUniqueID = null;
    }
    /// <summary>
    /// Casts to WeaponObject, so the main hand must be set and must hold a weapon; Battle checks
    /// for null first.
    /// </summary>
    public Damage GetMainHandDamage()
    {
        WeaponObject weapon = (WeaponObject)mainHandItem;
        return new Damage(weapon.physicalDamage, weapon.heatDamage, weapon.coldDamage, weapon.natureDamage);
        
    }
    public int GetMainHandAccuracy()
    {
        WeaponObject weapon = (WeaponObject)mainHandItem;
        return weapon.accuracy;

    }
    public int GetOffHandArmor()
    {
        // Same rule for the off hand, cast to OffHandObject.
        OffHandObject offHand = (OffHandObject)offHandItem;
        return offHand.armor;

    }
}
