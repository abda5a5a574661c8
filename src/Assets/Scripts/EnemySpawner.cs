/*
 * Spawns one copy of the enemy prefab here each time spawnEnemy is set, then clears it.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject enemy;
    public bool spawnEnemy;
    void Update()
    {
        if (spawnEnemy == true)
        {
            Instantiate(enemy, gameObject.transform.position, Quaternion.identity);
            spawnEnemy = false;
        }
    }
}
