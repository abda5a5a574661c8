/*
 * Keeps one instance alive across scene loads. On its first Start, it tells every listed spawner
 * to spawn one enemy.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
    public static SpawnController Instance;
    public List<EnemySpawner> spawnerList;
    public bool startSpawn;


    private void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            // Only the first instance sets this, so only it triggers spawns. Later duplicates are
            // destroyed in Awake.
            startSpawn = true;            
        }

        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        if(startSpawn == true)
        {
            foreach (EnemySpawner spawner in spawnerList)
            {
                spawner.spawnEnemy = true;
            }

            startSpawn = false;
        }
    }
}
