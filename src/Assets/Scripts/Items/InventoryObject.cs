/*
 * A ScriptableObject inventory holding a list of slots, saved to and loaded from JSON under
 * persistentDataPath. Consumables stack into one slot per item Id, while every other item gets its
 * own slot. After deserialization each slot's item reference is looked up again in the database by
 * its stored ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

[CreateAssetMenu(fileName = "New Inventory", menuName = "Inventory System/Inventory")]
public class InventoryObject : ScriptableObject, ISerializationCallbackReceiver
{
    public string savePath;
    public ItemDatabaseObject database;
    public Inventory Container;

    public void AddItem(ItemObject _item, int _amount, string uniqueID)
    {
        

        // Compares the enum's name as a string; with 2 potions of Id 5 held, adding 3 makes that
        // slot 5 and adds no slot.
        if (_item.type.ToString() == "Consumeable")
        {
            for (int i = 0; i < Container.Items.Count; i++)
            {
                if(Container.Items[i].item.Id == _item.Id)
                {
                    Container.Items[i].AddAmount(_amount);
                    return;
                }
            }
            Container.Items.Add(new InventorySlot(_item.Id, _item, _amount, uniqueID));

        }
        else
            Container.Items.Add(new InventorySlot(_item.Id, _item, _amount, uniqueID));
    }

    /// <summary>
    /// Returns 1 when a stack shrinks or nothing matches, 0 when the last one goes with its slot;
    /// amount 2 becomes 1 and returns 1, amount 1 drops the slot.
    /// </summary>
    public int RemoveItem(int id)
    {
        for (int i = 0; i < Container.Items.Count; i++)
        {
            if (Container.Items[i].item.Id == id && Container.Items[i].amount > 1)
            {
                Container.Items[i].RemoveAmount(1);
                return 1;
            }
            else if (Container.Items[i].item.Id == id)
            {
  
                Container.Items.Remove(Container.Items[i]);
                return 0;
            }
        }
        return 1;
    }

    public void OnAfterDeserialize()
    {
        // Restores item references by each slot's ID, which relies on database being assigned.
        for (int i = 0; i < Container.Items.Count; i++)
        {
            Container.Items[i].item = database.GetItem[Container.Items[i].ID];
        }
    }

    public void OnBeforeSerialize()
    {
       
    }

    [ContextMenu("Save")]
    public void Save()
    {
        string saveData = JsonUtility.ToJson(this, true);
        // savePath is appended straight to persistentDataPath with no separator added.
        File.WriteAllText(Application.persistentDataPath + savePath, saveData);
    }

    [ContextMenu("Load")]
    public void Load()
    {
        // A missing file leaves the inventory unchanged; otherwise the JSON overwrites this
        // asset's fields in place.
        if(File.Exists(Application.persistentDataPath + savePath))
        {
          string saveData = File.ReadAllText(Application.persistentDataPath + savePath);
          JsonUtility.FromJsonOverwrite(saveData, this);
        }
    }

    [ContextMenu("Clear")]
    public void Clear()
    {
        Container = new Inventory();
    }

}


[System.Serializable]
public class Inventory
{
    public List<InventorySlot> Items = new List<InventorySlot>();
}

[System.Serializable]
public class InventorySlot
{
    public int ID;
    public ItemObject item;
    public int amount;
    public string uniqueID;
    public bool isEquiped;

    public InventorySlot(int id, ItemObject _item, int _amount, string _uniqueID)
    {
        ID = id;
        item = _item;
        amount = _amount;
        uniqueID = _uniqueID;
    }

    public void AddAmount(int value)
    {
        amount += value;
    }

    public void RemoveAmount(int value)
    {
        amount -= value;
    }
}
