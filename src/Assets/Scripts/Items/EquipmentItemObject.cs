/*
 * Base item class adding an equipment subtype to ItemObject.
 */
using UnityEngine;

public class EquipmentItemObject : ItemObject
{
    public EquipmentType subType;

}
