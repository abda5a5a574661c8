/*
 * Weapon asset with physical, heat, cold and nature damage plus accuracy; Awake sets type
 * Equipment and subtype MainHandOne.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Weapon", menuName = "Item/Weapon")]
public class WeaponObject : EquipmentItemObject
{
    public int physicalDamage;
    public int heatDamage;
    public int coldDamage;
    public int natureDamage;
    public int accuracy;

    public new void Awake()
    {
        type = ItemType.Equipment;
        subType = EquipmentType.MainHandOne;
    }

}
