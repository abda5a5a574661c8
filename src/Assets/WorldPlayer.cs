/*
 * Places the overworld player when the scene starts, copies its position into public fields every
 * frame, and passes state through the shared PlayerData singleton before changing scenes. Start
 * checks three cases in order (escaped, battle won, saved position) and returns after the first
 * two, so only one placement applies. The escaped and battle-won flags are cleared once used.
 * Touching an enemy records the encounter and loads the battle scene. Touching an item adds it to
 * an inventory and destroys it.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldPlayer : MonoBehaviour
{
    /// <summary>
    /// These fields are refreshed in Update, so the collision and status-button saves store the
    /// position from the latest frame.
    /// </summary>
    public float playerX;
    public float playerY;

    public GameObject entrancePoint;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerData.Instance.GetEscaped() == true)
        {
            gameObject.transform.position = entrancePoint.transform.position;
            // movePoint is set to the new position as well, so it matches where the player was
            // placed.
            PlayerData.Instance.movePoint.position = gameObject.transform.position;
            PlayerData.Instance.SetEscaped(false);
            return;
        }

        if (PlayerData.Instance.battleWon == true)
        {
            gameObject.transform.position = PlayerData.Instance.enemyPosition;
            PlayerData.Instance.movePoint.position = gameObject.transform.position;
            PlayerData.Instance.battleWon = false;
            return;
        }

        // Unlike the two flags above, the saved-position flag is not cleared here.
        if (PlayerData.Instance.GetPositionSaved() == true)
        {
            LoadWorldPlayerPostition();
            PlayerData.Instance.movePoint.position = gameObject.transform.position;
        }

    }

    // Update is called once per frame
    void Update()
    {
        playerX = gameObject.transform.position.x;
        playerY = gameObject.transform.position.y;
    }

    public void LoadWorldPlayerPostition()
    {
        playerX = PlayerData.Instance.GetPlayerWorldPostionX();
        playerY = PlayerData.Instance.GetPlayerWorldPositionY();

        gameObject.transform.position = new Vector2(playerX, playerY);
    }

    public void Escape()
    {
        gameObject.transform.position = entrancePoint.transform.position;
        PlayerData.Instance.movePoint.position = gameObject.transform.position;
    }

    //When player collides with enemy or item object
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            //Overworld Scene -> Battle Scene 
            //Save World Pos
            PlayerData.Instance.SaveWorldPosition(playerX, playerY);
            // Each enemy object needs both WorldEnemy and UniqueID components, and the enemy's
            // position is kept for placing the player after a win.
            PlayerData.Instance.enemyEncounter = collision.gameObject.GetComponent<WorldEnemy>().enemy;
            PlayerData.Instance.enemyEncounterID = collision.gameObject.GetComponent<UniqueID>().GUID;
            PlayerData.Instance.enemyPosition = collision.gameObject.transform.position;
            Debug.Log("Enemy Added");
            SceneManager.LoadScene(2);
        }
        else if (collision.gameObject.tag == "Item") {
            // The switch compares the enum member's name as a string, so any item type without a
            // case throws.
            switch (collision.gameObject.GetComponent<WorldItem>().itemData.type.ToString())
            {
                case "Consumeable":
                    // Potions are stored under the fixed key "Default_Potion", while equipment is
                    // keyed by the object's GUID.
                    PlayerData.Instance.potionInventory.AddItem(collision.gameObject.GetComponent<WorldItem>().itemData, 1, "Default_Potion");
                    collision.gameObject.GetComponent<WorldItem>().AddTag("dead");
                    Debug.Log("Potion added");
                    Destroy(collision.gameObject);
                    break;
                case "Equipment":
                    PlayerData.Instance.weaponInventory.AddItem(collision.gameObject.GetComponent<WorldItem>().itemData, 1, collision.gameObject.GetComponent<UniqueID>().GUID);
                    collision.gameObject.GetComponent<WorldItem>().AddTag("dead");
                    Debug.Log("Weapon added");
                    Destroy(collision.gameObject);
                    break;
                default:
                    throw new InvalidOperationException("non accepted type");
            }
        }
    }

    /// <summary>
    /// Saves the player and world position before loading scene 3, and sets a static flag that
    /// StatusUI reads.
    /// </summary>
    public void StatusButton()
    {
        PlayerData.Instance.SavePlayer();
        PlayerData.Instance.SaveWorldPosition(playerX, playerY);
        StatusUI.statusButtonClicked = true;
        SceneManager.LoadScene(3);
    }

}

/// <summary>
/// The names of these members are matched as strings in OnCollisionEnter2D, so renaming one stops
/// that item type from being picked up.
/// </summary>
public enum ItemType
{
    Consumeable,
    Equipment
}

public enum ConsumableType
{
    Potion
}

public enum EquipmentType
{
    MainHandOne,
    MainHandTwo,
    OffHand,
    Head,
    Body,
    Boot
}

public enum PotionType
{
    HealthPotion,
    ManaPotion,
    HybridPotion,
}
