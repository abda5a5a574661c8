/*
 * Lists every item asset and, after Unity deserializes it, rebuilds both lookup dictionaries from
 * the array.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "New Item Database", menuName = "Inventory System/Item Database")]
public class ItemDatabaseObject : ScriptableObject, ISerializationCallbackReceiver
{
    public ItemObject[] Items;
    public Dictionary<ItemObject, int> GetId = new Dictionary<ItemObject, int>();
    public Dictionary<int, ItemObject> GetItem = new Dictionary<int, ItemObject>();

    /// <summary>
    /// Each item's Id becomes its array index, so the third entry gets Id 2. An item repeated in
    /// Items makes GetId.Add throw.
    /// </summary>
    public void OnAfterDeserialize()
    {
        GetId = new Dictionary<ItemObject, int>();
        GetItem = new Dictionary<int, ItemObject>();

        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].Id = i;
            GetId.Add(Items[i], i);
            GetItem.Add(i, Items[i]);
        }
    }

    public void OnBeforeSerialize()
    {
    }

    
}
