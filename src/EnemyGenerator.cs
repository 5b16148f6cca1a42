using UnityEngine;

/// <summary>
/// Spawns a wave, waits 15 seconds, then spawns the next wave, which has one more enemy.
/// </summary>
public class EnemyGenerator : MonoBehaviour
{
    [SerializeField]
    private GameObject m_enemyPrefab;
    [SerializeField]
    private GameObject m_enemyPrefabBlue;

    // For enemy spawning
    private float m_xPoint;
    private float m_zPoint;

    // For wave spawning
    private float m_cd;
    /// <summary>
    /// Wave interval in seconds, copied back into m_cd after each wave.
    /// </summary>
    private float m_ocd;

    private bool m_call;

    private int m_enemyNum;

    void Start()
    {
        // Cooldown and activating enemy spawn
        m_ocd = 15;
        m_cd = m_ocd;
        m_call = true;

        // Starting number of enemy to be spawned
        m_enemyNum = 10;

        // Starting enemy spawn point
        m_xPoint = 12;
        m_zPoint = 0;
    }

    void Update()
    {
        // If the enemies can be generated
        if (m_call)
        {
            // The upper bound is exclusive, so with 10 enemies the first 1 to 9 are red and the
            // rest blue; every wave has at least one blue enemy.
            int redEnemies = Random.Range(1, m_enemyNum);

            // For each enemy to be created...
            for (int enemy = 0; enemy < m_enemyNum; ++enemy)
            {
                // Choosing enemy random spawn position
                float spawnX = Random.Range(-12f, 12f);
                float spawnZ = Random.Range(-12f, 12f);

                // Going around the map clockwise for the enemy spawn
                if (m_xPoint == 12)
                {
                    m_xPoint = -12;
                    m_zPoint = 0;

                    spawnX = 12;
                }
                else if (m_xPoint == -12)
                {
                    m_zPoint = 12;
                    m_xPoint = 0;

                    spawnX = -12;
                }
                else if (m_zPoint == 12)
                {
                    m_zPoint = -12;
                    m_xPoint = 0;

                    spawnZ = 12;
                }
                else if (m_zPoint == -12)
                {
                    m_xPoint = 12;
                    m_zPoint = 0;

                    spawnZ = -12;
                }

                // Setting where to spawn enemy
                Vector3 spawnPoint = new Vector3(spawnX,
                                                 m_enemyPrefab.transform.position.y,
                                                 spawnZ);

                // For generating enemy on the map
                if (redEnemies > 0)
                {
                    // Red enemies have 1 HP and 1 damage and give 1 gold.
                    GameObject tempEnemy = Instantiate(m_enemyPrefab, spawnPoint,
                    m_enemyPrefab.transform.rotation);

                    tempEnemy.GetComponent<EnemyController>().Init();
                    // Setting the enemies hp and damage
                    tempEnemy.GetComponent<EnemyController>().SetEnemy(1, 1);
                    --redEnemies;
                }
                else
                {
                    // Blue enemies have 2 HP and give 2 gold. They use the red prefab's rotation.
                    GameObject tempEnemy = Instantiate(m_enemyPrefabBlue, spawnPoint,
                    m_enemyPrefab.transform.rotation);

                    tempEnemy.GetComponent<EnemyController>().Init();
                    // Setting the enemies hp and damage
                    tempEnemy.GetComponent<EnemyController>().SetEnemy(2, 1);
                }
            }

            // Making the enemy spawn not work
            m_call = false;

            // Scaling the number of enemies in the next wave
            ++m_enemyNum;
        }
        else
        {
            m_cd -= Time.deltaTime;

            if (m_cd <= 0)
            {
                // Cooldown resetting
                m_cd = m_ocd;
                m_call = true;
            }
        }

        // If the player is dead
        if (GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                        GetPlayer().GetCharacter().IsDead())
        {
            // Stop spawning enemies
            m_ocd = 0;
            m_cd = 0;
            m_call = false;
        }
    }
}
