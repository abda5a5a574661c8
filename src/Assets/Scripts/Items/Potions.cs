/*
 * Potion asset with health, mana and experience amounts; Awake makes it a Consumeable, which lets
 * InventoryObject stack it by Id.
 */
using UnityEngine;



[CreateAssetMenu(fileName = "New Potion", menuName = "Item/Potion")]
public class PotionObject : ConsumeableItemObject
{
    public PotionType potionType;
    public int restoredHealth;
    public int restoredMana;
    public int exp;


    public new void Awake()
    {
        type = ItemType.Consumeable;
        subType = ConsumableType.Potion;
    }

}
