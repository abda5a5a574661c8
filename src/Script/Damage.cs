/*
 * Holds one hit's damage split into physical, heat, cold and nature parts. The constructor sets
 * them once and the getters only read them, so Battle's resistance checks can treat each part
 * separately.
 */
using UnityEngine;

public class Damage
{
    private int physicalDamage;
    private int heatDamage;
    private int coldDamage;
    private int natureDamage;

    public Damage(int physicalDamage, int heatDamage, int coldDamage, int natureDamage)
    {
        this.physicalDamage = physicalDamage;
        this.heatDamage = heatDamage;
        this.coldDamage = coldDamage;
        this.natureDamage = natureDamage;
    }

    public int GetPhysicalDamage()
    {
        return physicalDamage;
    }
    public int GetHeatDamage()
    {
        return heatDamage;
    }
    public int GetColdDamage()
    {
        return coldDamage;
    }
    public int GetNatureDamage()
    {
        return natureDamage;
    }
}
