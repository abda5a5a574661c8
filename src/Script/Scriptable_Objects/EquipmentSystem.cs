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
    public void ChangeMainHand(EquipmentItemObject item, string uniqueID, InventoryObject inventory)
    {
        if (mainHandItem != null)
        {
            foreach (InventorySlot i in inventory.Container.Items)
            {
                if (i.uniqueID == mainHandUniqueID)
                {
                    i.isEquiped = false;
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
            foreach (InventorySlot i in inventory.Container.Items)
            {
                if (i.uniqueID == offHandUniqueID)
                {
                    i.isEquiped = false;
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
    public Damage GetMainHandDamage()
    {
        WeaponObject recent = (WeaponObject)mainHandItem;
        return new Damage(recent.physicalDamage, recent.heatDamage, recent.coldDamage, recent.natureDamage);
        
    }
    public int GetMainHandAccuracy()
    {
        WeaponObject recent = (WeaponObject)mainHandItem;
        return recent.accuracy;

    }
    public int GetOffHandArmor()
    {
        OffHandObject recent = (OffHandObject)offHandItem;
        return recent.armor;

    }
}
