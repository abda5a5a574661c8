/*
 * Starts a new game: resets player stats, clears world progress, both inventories and equipment,
 * then loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public void NewGame()
    {
        PlayerData.Instance.ResetPlayer();
        WorldData.Instance.Clear();
        PlayerData.Instance.potionInventory.Clear();
        PlayerData.Instance.weaponInventory.Clear();
        PlayerData.Instance.playerEquipment.Clear();
        SceneManager.LoadScene(1);
    }
}
