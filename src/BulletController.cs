/*
 * Moves a bullet forward each physics step and damages the enemy it touches. A killing hit pays
 * the enemy's gold into both the player's gold and the score through the "AllInfo" manager,
 * refreshes the UI and removes the enemy.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    private float m_bulletSpeed = 10;
    private int m_bulletDamage = 1;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed 10 covers 10 units
        // per second. That is 0.2 units per step at a 0.02 s step.
        transform.position += transform.forward * m_bulletSpeed * Time.deltaTime;
    }

    public void SetBulletDamage(int damage)
    {
        m_bulletDamage = damage;
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Enemy"))
        {
            col.gameObject.GetComponentInParent<EnemyController>().GetCharacter().
                DecreaseHP(m_bulletDamage);

            // Death is checked after the damage. A 2 HP enemy hit for 1 drops to 1 and survives,
            // then reaches 0 on the second bullet and pays out.
            if(col.gameObject.GetComponentInParent<EnemyController>().GetCharacter().IsDead())
            {
                int gold = col.gameObject.GetComponentInParent<EnemyController>().GetGold();

                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    GetPlayer().AddGold(gold);

                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    AddScore(gold);

                GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>().
                    UpdateTexts();

                // The whole enemy goes, with the controller, even when the collider sits on a child.
                Destroy(col.gameObject.GetComponentInParent<EnemyController>().gameObject);
            }
        }

        // The bullet is removed on any trigger contact, whether or not it hit an enemy.
        Destroy(gameObject);
    }
}
