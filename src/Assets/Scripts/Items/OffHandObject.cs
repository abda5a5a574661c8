/*
 * Off-hand equipment asset with armor, three resistances, block chance and block value; Awake sets
 * type Equipment and subtype OffHand.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New OffHand", menuName = "Item/OffHand")]
public class OffHandObject : EquipmentItemObject
{
    public int armor;
    public int heatResistance;
    public int coldResistance;
    public int natureResistance;
    public int blockChance;
    public int blockValue;


    public new void Awake()
    {
        type = ItemType.Equipment;
        subType = EquipmentType.OffHand;
    }

}
