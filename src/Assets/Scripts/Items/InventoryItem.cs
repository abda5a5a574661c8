/*
 * Component linking a scene object to an item asset and two IDs.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
    public ItemObject item;
    public int itemID;
    public string uniqueID;

}
