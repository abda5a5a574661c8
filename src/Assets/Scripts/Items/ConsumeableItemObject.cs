/*
 * Abstract base for consumables, adding a consumable subtype and animator override.
 */
using UnityEngine;

public abstract class ConsumeableItemObject : ItemObject
{
    public ConsumableType subType;
    public AnimatorOverrideController animation;

}
