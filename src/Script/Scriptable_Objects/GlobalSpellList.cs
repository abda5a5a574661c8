/*
 * Keeps one persistent holder for three spell assets. The first instance survives scene loads, and
 * any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class GlobalSpellList : MonoBehaviour
{
    public static GlobalSpellList Instance;

    public Spell fireball;
    public Spell thunder;
    public Spell heal;

    private void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }
}
