using UnityEngine;

/// <summary>
/// A plain class, not a component, so Start and Update are never called by Unity.
/// </summary>
public class Player
{
    private string m_playerID;
    private string m_playerName;
    private int m_gold;

    private Character m_char;

    void Start()
    {
        
    }

    /// <summary>
    /// Must run before GetCharacter is used, because it creates the Character.
    /// </summary>
    public void Init()
    {
        m_playerID = "";
        m_playerName = "";
        m_gold = 0;
        m_char = new Character();
        m_char.Init();
    }

    void Update()
    {
        
    }

    public void SetPlayer(string playerID, string playerName,
        int gold, Character inputChar)
    {
        m_playerID = playerID;
        m_playerName = playerName;
        m_gold = gold;
        // Shares the given Character instead of copying it.
        m_char = inputChar;
    }

    // Setting the Player's ID
    public void SetPlayerID(string playerID)
    {
        m_playerID = playerID;
    }

    // Setting the player's name
    public void SetPlayerName(string playerName)
    {
        m_playerName = playerName;
    }

    // Deducting or adding the gold that the player has
    public void AddGold(int amount)
    {
        m_gold += amount;
    }

    // Setting the character for the player
    public void SetCharacter(Character inputChar)
    {
        m_char = inputChar;
    }

    // Getting the Player's ID
    public string GetPlayerID()
    {
        return m_playerID;
    }

    // Getting the Player's name
    public string GetPlayerName()
    {
        return m_playerName;
    }

    // Getting the Player's Gold
    public int GetPlayerGold()
    {
        return m_gold;
    }

    // Getting the character
    public Character GetCharacter()
    {
        return m_char;
    }
}
