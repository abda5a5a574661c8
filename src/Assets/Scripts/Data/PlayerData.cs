/*
 * Holds the player's stats, spells, world position, battle flags and inventory references on one
 * object that survives scene loads, reached through the static Instance. Awake keeps the first
 * copy as that instance, so callers share the same fields. SavePlayer and ResetPlayer write into
 * that instance, and SaveWorldPosition stores the overworld spot for later reading.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public static PlayerData Instance;
    public InventoryObject potionInventory;
    public InventoryObject weaponInventory;
    public EquipmentSystem playerEquipment;

    //Save Player Information
    public int playerMaxHealth = 10;
    public int playerCurrentHealth = 10;
    public int Evasion { get; set; } = 10;

    public int CurrentMana { get; set; } = 10;
    public int MaxMana { get; set; } = 10;
    public int CurrentLevel { get; set; } = 1;
    public int CurrentExp { get; set; } = 0;
    public int MaxExp { get; set; } = 100;
    public int Strenght { get; set; } = 1;
    public int Persception { get; set; } = 1;
    public int Agility { get; set; } = 1;
    public int Intelligence { get; set; } = 1;
    public int Charisma { get; set; } = 1;

    //save spellList
    public List<Spell> spellList = new List<Spell>();

    //save world position
    private float playerWorldPositionX;
    private float playerWorldPositionY;
    public bool positionSaved;

    //save player escaped battle
    public bool escaped;

    //save enemy encounter
    public Enemy enemyEncounter;
    public string enemyEncounterID;
    public Vector2 enemyPosition;
    public bool battleWon;

    //save move point
    public Transform movePoint;

    /// <summary>
    /// Keeps only the first PlayerData: it is marked to survive scene loads, and any later copy
    /// destroys its own GameObject.
    /// </summary>
    private void Awake()
    {
       
        if( Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
        else if(Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Copies health, evasion, level and experience from the shared instance, then appends
    /// fireball, thunder and heal, so GlobalSpellList.Instance must already exist when this runs.
    /// </summary>
    private void Start()
    {
        //restore saved player stats
        playerMaxHealth = PlayerData.Instance.playerMaxHealth;
        playerCurrentHealth = PlayerData.Instance.playerCurrentHealth;
        Evasion = PlayerData.Instance.Evasion;
        CurrentLevel = PlayerData.Instance.CurrentLevel;
        CurrentExp = PlayerData.Instance.CurrentExp;
        MaxExp = PlayerData.Instance.MaxExp;

        //restore moce point
        movePoint = PlayerData.Instance.movePoint;

        //save spellList
        spellList.Add(GlobalSpellList.Instance.fireball);
        spellList.Add(GlobalSpellList.Instance.thunder);
        spellList.Add(GlobalSpellList.Instance.heal);


    }

    /// <summary>
    /// Empties the item lists of both inventory assets and clears the equipment when the
    /// application quits.
    /// </summary>
    private void OnApplicationQuit()
    {
        potionInventory.Container.Items.Clear();
        weaponInventory.Container.Items.Clear();
        playerEquipment.Clear();
    }

    /// <summary>
    /// Pushes this object's stats, mana and move point into the shared instance; the spell list is
    /// assigned by reference, so both then hold the same List.
    /// </summary>
    public void SavePlayer()
    {
        PlayerData.Instance.playerMaxHealth = playerMaxHealth;
        PlayerData.Instance.playerCurrentHealth = playerCurrentHealth;
        PlayerData.Instance.Evasion = Evasion;
        PlayerData.Instance.spellList = spellList;
        PlayerData.Instance.CurrentLevel = CurrentLevel;
        PlayerData.Instance.CurrentExp = CurrentExp;
        PlayerData.Instance.MaxExp = MaxExp;
        PlayerData.Instance.MaxMana = MaxMana;
        PlayerData.Instance.CurrentMana = CurrentMana;


        //save move point
        PlayerData.Instance.movePoint = movePoint;
    }

    /// <summary>
    /// Restores the initializer values for health, level, experience and mana and sets escaped to
    /// true; Evasion, the five attributes and the spell list keep their values.
    /// </summary>
    public void ResetPlayer()
    {
        PlayerData.Instance.playerCurrentHealth = 10;
        PlayerData.Instance.playerMaxHealth = 10;
        PlayerData.Instance.CurrentLevel = 1;
        PlayerData.Instance.CurrentExp = 0;
        PlayerData.Instance.MaxExp = 100;
        PlayerData.Instance.CurrentMana = 10;
        PlayerData.Instance.MaxMana = 10;
        PlayerData.Instance.escaped = true;
    }

    public int GetSpellListSize()
    {
        return spellList.Count;
    }

    public float GetPlayerWorldPostionX()
    {
        return playerWorldPositionX;
    }

    public float GetPlayerWorldPositionY()
    {
        return playerWorldPositionY;
    }

    public bool GetPositionSaved()
    {
        return positionSaved;
    }

    public void SetEscaped( bool b)
    {
        escaped = b;
    }

    public bool GetEscaped()
    {
        return escaped;
    }

    /// <summary>
    /// Stores the overworld coordinates and sets positionSaved, which GetPositionSaved then
    /// reports.
    /// </summary>
    public void SaveWorldPosition(float posX, float posY)
    {
        playerWorldPositionX = posX;
        playerWorldPositionY = posY;
        positionSaved = true;
    }

   

    /// <summary>
    /// The cap grows linearly: at level 3, MaxExp becomes 300, so CurrentLevel must already hold
    /// the new level.
    /// </summary>
    public void updateMaxExp()
    {
        MaxExp = 100 * CurrentLevel;
    }
}
