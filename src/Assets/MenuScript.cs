using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public void NewGame()
    {
        PlayerData.Instance.ResetPlayer();
        WorldData.Instance.Clear();
        PlayerData.Instance.potionInventory.Clear();
        SceneManager.LoadScene(1);
    }
}
