/*
 * Describes one enemy attack as an asset. Battle reads its four damage values, accuracy, name and
 * animation, but not heal, element or target.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New attack", menuName = "Enemy/EnemyAttack")]
public class EnemyAttack : ScriptableObject
{
    public string atttackName;
    public int physicalDamage;
    public int heatDamage;
    public int coldDamage;
    public int natureDamage;
    public int heal;
    public int accuracy;
    public string element;
    public string target;
    public AnimatorOverrideController animation;
}
