/*
 * Equipment asset with an armor value; Awake sets subtype Head.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Armor", menuName = "Item/Armor")]
public class ArmorObject : EquipmentItemObject
{
    public int armor;

    public new void Awake()
    {
        type = ItemType.Equipment;
        subType = EquipmentType.Head;

    }

}
