using UnityEngine;

/// <summary>
/// Moves toward the player, deals damage on contact, then waits one second before it can hit again.
/// </summary>
public class EnemyController : MonoBehaviour
{
    private Character m_enemy;
    private float m_speed = 0.5f;
    /// <summary>
    /// Cooldown in seconds, counted only while m_atk is false and reset to 1 when it runs out.
    /// </summary>
    private float m_cd = 1;
    private int m_damage;
    private int m_gold;
    private bool m_atk = true;

    void Start()
    {
        
    }

    /// <summary>
    /// Must run before SetEnemy, which writes to the Character made here.
    /// </summary>
    public void Init()
    {
        m_enemy = new Character();
        m_enemy.Init();
        m_enemy.SetMaxHP(1);
        m_damage = 1;
        m_gold = 1;
    }
    /// <summary>
    /// Example: after a hit with deltaTime 0.02, the next hit is allowed after about 50 frames.
    /// </summary>
    void Update()
    {
        if (!m_atk)
        {
            m_cd -= Time.deltaTime;

            if (m_cd <= 0)
            {
                m_cd = 1;
                m_atk = true;
            }
        }
    }

    private void FixedUpdate()
    {
        // The player object is destroyed on death, so the enemy stops moving once it is gone.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            Vector3 playerPos = GameObject.FindGameObjectWithTag("Player").transform.position;

            transform.position = Vector3.MoveTowards(transform.position, playerPos, m_speed * Time.deltaTime);
        }
    }

    // Setting the enemies max hp
    public void SetEnemy(int maxHP, int damage)
    {
        m_enemy.SetMaxHP(maxHP);
        m_damage = damage;
        m_gold = maxHP;
    }

    // Getting the enemies character component
    public Character GetCharacter()
    {
        return m_enemy;
    }

    // Getting the enemies gold reward
    public int GetGold()
    {
        return m_gold;
    }

    // Colliding with the player
    private void OnCollisionEnter(Collision col)
    {
        // If the object the enemy collides with is a player
        if(col.collider.CompareTag("Player"))
        {
            // If this enemy can attack the player
            if(m_atk)
            {
                // Deal damage on the player
                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                                GetPlayer().GetCharacter().DecreaseHP(m_damage);

                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    UpdateTexts();

                // If the player is dead
                if (GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    GetPlayer().GetCharacter().IsDead())
                {
                    GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                        LoseGame();

                    // Destroy the player
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                }

                // This enemy cannot attack its target again
                m_atk = false;
            }

            // Stopping the enemies movement
            m_speed = 0;
        }
    }

    // Moving the enemy when the player is no longer colliding
    private void OnCollisionExit(Collision col)
    {
        // If the target is the player
        if(col.collider.CompareTag("Player"))
        {
            // Continue moving
            m_speed = 0.5f;
        }
    }

    // Entering the player's area
    private void OnTriggerEnter(Collider col)
    {
        // If the object the enemy collides with is a player
        if (col.CompareTag("Player"))
        {
            // If this enemy can attack the player
            if (m_atk)
            {
                // Deal damage on the player
                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                                GetPlayer().GetCharacter().DecreaseHP(m_damage);

                // Refreshes the HP text right after the damage so the player sees it at once.
                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    UpdateTexts();

                // If the player is dead
                if (GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    GetPlayer().GetCharacter().IsDead())
                {
                    // Starts the restart countdown before the player object is removed.
                    GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                        LoseGame();

                    // Destroy the player
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                }

                // This enemy cannot attack its target again
                m_atk = false;
            }

            // Stopping the enemies movement
            m_speed = 0;
        }
    }

    // Moving the enemy when the player is no longer in the area
    private void OnTriggerExit(Collider col)
    {
        // If the target is the player
        if (col.CompareTag("Player"))
        {
            // Continue moving
            m_speed = 0.5f;
        }
    }

    // While still in the player's attack range
    private void OnTriggerStay(Collider col)
    {
        // If the object the enemy collides with is a player
        if (col.CompareTag("Player"))
        {
            // If this enemy can attack the player
            if (m_atk)
            {
                // Deal damage on the player
                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                                GetPlayer().GetCharacter().DecreaseHP(m_damage);

                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    UpdateTexts();

                // If the player is dead
                if (GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    GetPlayer().GetCharacter().IsDead())
                {
                    GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                        LoseGame();

                    // Destroy the player
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                }

                // This enemy cannot attack its target again
                m_atk = false;
            }

            // Stopping the enemies movement
            m_speed = 0;
        }
    }
}
