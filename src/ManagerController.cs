using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the player's state, gold, score, prices and the UI, and handles the bomb and the restart
/// after losing.
/// </summary>
public class ManagerController : MonoBehaviour
{
    // For player
    private Player m_player;

    // For upgrading
    private int m_hPPrice;
    private int m_bombPrice;

    // For score calculation
    private int m_scoreValue;

    // For all of the ui
    [SerializeField]
    private Text m_gold;
    [SerializeField]
    private Text m_playerHP;
    [SerializeField]
    private Text m_score;
    [SerializeField]
    private Text m_loseMessage;

    [SerializeField]
    private Text m_restartText;

    // For health upgrade
    [SerializeField]
    private Button m_hP;
    // For bomb skill
    [SerializeField]
    private Button m_bomb;

    // For skill animation
    [SerializeField]
    private GameObject m_skill;

    // Continue Game
    private float m_restart;
    private bool m_lose;

    // For skill usage
    private float m_skillDuration;

    void Start()
    {
        m_player = new Player();
        m_player.Init();

        m_hPPrice = 1;
        // The HP upgrade starts at 1 gold and doubles after each purchase; the bomb always costs
        // 30.
        m_bombPrice = 30;

        m_hP.interactable = false;
        m_bomb.interactable = false;

        // Sets the HP text as soon as the scene starts.
        UpdatePlayerHPText();

        m_skillDuration = 0;
        m_skill.SetActive(false);

        m_scoreValue = 0;

        // The restart countdown lasts three seconds after the player loses.
        m_restart = 3;

        m_lose = false;

        m_loseMessage.gameObject.SetActive(false);
        m_restartText.gameObject.SetActive(false);
    }

    void Update()
    {
        // The bomb effect hides once its ten seconds have counted down.
        if(m_skillDuration <= 0)
        {
            m_skill.SetActive(false);
        }
        else
        {
            m_skillDuration -= Time.deltaTime;
        }

        if (m_lose)
        {
            m_restart -= Time.deltaTime;

            // Truncates the time left, so it reads 2, 1, 0 while the countdown falls from 3 to 0.
            m_restartText.text = "Restart In " + (int)m_restart;

            if (m_restart <= 0)
            {
                SceneManager.LoadScene("001");
            }
        }
    }

    // For getting the player info
    public Player GetPlayer()
    {
        return m_player;
    }

    // For updating all the ui text
    public void UpdateTexts()
    {
        m_gold.text = "Gold\n" + m_player.GetPlayerGold();
        m_score.text = "Score\n" + m_scoreValue;

        // Button states are refreshed only when this runs, not every frame.
        ActivateUpgradeHP();
        ActivateUpgradeBomb();

        UpdatePlayerHPText();
    }

    // For upgrading perma health
    public void UpgradeHealth()
    {
        // Deducting the upgrade price
        m_player.AddGold(m_hPPrice * -1);

        // Raising the upgrade price
        m_hPPrice *= 2;

        // Upgrading the player hp
        m_player.GetCharacter().SetMaxHP(m_player.GetCharacter().GetMaxHP() + 
                                         1);

        UpdateTexts();
    }

    // For making sure that the hp upgrade can be purchased
    private void ActivateUpgradeHP()
    {
        // If the player can afford the hp upgrade
        if (m_player.GetPlayerGold() >= m_hPPrice)
        {
            m_hP.interactable = true;
        }
        else
        {
            m_hP.interactable = false;
        }
    }

    // For making sure that the bomb upgrade can be purchased
    private void ActivateUpgradeBomb()
    {
        // If the player can afford the bomb upgrade
        if (m_player.GetPlayerGold() >= m_bombPrice)
        {
            m_bomb.interactable = true;
        }
        else
        {
            m_bomb.interactable = false;
        }
    }

    // For updating the player's health text
    private void UpdatePlayerHPText()
    {
        m_playerHP.text = m_player.GetCharacter().GetCurHP() + " / " +
                          m_player.GetCharacter().GetMaxHP();
    }

    // Activating skill animation, and enemy clearance
    public void ActivateSkill()
    {
        // Deducting the bomb's price
        m_player.AddGold(m_bombPrice * -1);

        // Updating UI texts
        UpdateTexts();

        // Show skill activation animation
        m_skill.SetActive(true);

        // Activating skill
        m_skillDuration = 10;
    }

    // Adding enemy score
    public void AddScore(int score)
    {
        m_scoreValue += score;
    }

    public void LoseGame()
    {
        m_loseMessage.text = "YOU LOSE";
        m_loseMessage.gameObject.SetActive(true);

        m_restartText.gameObject.SetActive(true);

        m_lose = true;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
