/*
 * Base item asset with numeric and string IDs, sprite, type and description.
 */
using UnityEngine;

public class ItemObject : ScriptableObject
{
    public int Id;
    public string uniqueID;
    public Sprite sprite;
    public ItemType type;
    [TextArea(15,20)]
    public string description;

}
