using UnityEngine;

/// <summary>
/// Tracks HP and death; once dead, a character stays dead.
/// </summary>
[System.Serializable]
public class Character
{
    private int m_curHP;
    private int m_maxHP;
    private bool m_isDead;

    // Seeting the max HP
    public void SetMaxHP(int maxHP)
    {
        // Also restores current HP to full.
        m_maxHP = maxHP;
        m_curHP = m_maxHP;
    }

    void Start()
    {
        
    }

    public void Init()
    {
        m_maxHP = 1;
        m_curHP = m_maxHP;
        m_isDead = false;
    }

    void Update()
    {
        
    }

    // For increasing health
    public void IncreaseHP(int amount)
    {
        m_curHP += amount;

        // Checking for health cap
        if(m_curHP >= m_maxHP)
        {
            m_curHP = m_maxHP;
        }
    }

    // For decreasing health
    public void DecreaseHP(int amount)
    {
        m_curHP -= amount;

        // Checking if dead
        if(m_curHP <= 0)
        {
            m_curHP = 0;
            m_isDead = true;
        }
    }

    // For getting the current hp
    public int GetCurHP()
    {
        return m_curHP;
    }

    // For getting the max hp
    public int GetMaxHP()
    {
        return m_maxHP;
    }

    // For determining if the character is dead
    public bool IsDead()
    {
        return m_isDead;
    }
}
