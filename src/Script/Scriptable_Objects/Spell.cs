/*
 * Describes one spell as an asset. Battle copies its fields when the spell's button is clicked,
 * and only a target of "enemy" or "self" has an effect.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New spell", menuName = "Spell")]
public class Spell : ScriptableObject
{
    public string spellName;
    [Header("Damage")]
    public int physicalDamage;
    public int heatDamage;
    public int coldDamage;
    public int natureDamage;
    public int accuracy;
    [Header("Heal")]
    public bool isHeal;
    public int heal;
    public string element;
    public string target;
    public int manaCost;
    public AnimatorOverrideController animation;



}
