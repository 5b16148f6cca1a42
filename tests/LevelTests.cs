/*
 * Plays level "001" through the test host and checks the numbers a player meets: walking speed,
 * fire rate, enemy waves and hits, gold and score, the HP upgrade's prices, and the bomb's cost
 * and route. The helpers at the top read the running game. Enemies and Bullets count active
 * objects that carry the Enemy tag or a BulletController. Manager finds the object tagged AllInfo,
 * and Shown reads a Text by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level "001": walking, shooting, hits, waves, enemies, the HP upgrade, the bomb and the path.
/// </summary>
public class LevelTests
{
    private static List<GameObject> Enemies()
    {
        // Counts tagged objects, not enemies: an enemy whose box sits on a tagged child, as
        // BoxOnAChild makes, counts twice.
        return Program.Active().FindAll(found => found.CompareTag("Enemy"));
    }

    private static int Bullets()
    {
        return Program.Active().FindAll(found => found.GetComponent<BulletController>() != null).Count;
    }

    private static ManagerController Manager()
    {
        return GameObject.FindGameObjectWithTag("AllInfo").GetComponent<ManagerController>();
    }

    private static Player Player()
    {
        return Manager().GetPlayer();
    }

    private static string Shown(string name)
    {
        // The null-conditional gives null when no Text of that name is found, which the restart
        // check relies on once the lose message is gone.
        return Program.Find<Text>(name)?.text;
    }

    /// <summary>
    /// Starts "001" and keeps one enemy of the first wave, with the max HP, at the point.
    /// </summary>
    private static GameObject LevelWithOneEnemy(int maxHP, Vector3 at)
    {
        Play.Start("001");
        Program.Execute("wait 0.02");
        // Takes the first enemy whose max HP matches. With none, kept is null and the next line
        // throws, so the wanted HP must occur in the first wave.
        GameObject kept = Enemies().Find(found => found.GetComponent<EnemyController>().GetCharacter().GetMaxHP() == maxHP);
        kept.transform.position = at;

        foreach (GameObject enemy in Enemies())
        {
            if (enemy != kept)
            {
                Object.Destroy(enemy);
            }
        }

        Program.Execute("wait 0.02");
        return kept;
    }

    /// <summary>
    /// Moves the enemy's box to a child tagged Enemy, as a model's mesh would hold it.
    /// </summary>
    private static void BoxOnAChild(GameObject enemy)
    {
        GameObject mesh = new GameObject("Mesh");
        mesh.tag = "Enemy";
        mesh.transform.parent = enemy.transform;
        // Setting the parent keeps the mesh at its world position, the origin, so this line moves
        // it onto the enemy; the new box keeps the default size of one unit on each axis.
        mesh.transform.position = enemy.transform.position;
        mesh.AddComponent<BoxCollider>();
        Object.Destroy(enemy.GetComponent<BoxCollider>());
    }

    [Fact]
    public void WalkingMovesTwoUnitsASecondUnderTheCamera()
    {
        Play.Start("001");
        Program.Execute("axis Horizontal 1");
        Program.Execute("wait 1");

        Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
        // Axis 1 held for one second at two units a second gives x = 2.
        Assert.Equal(2, player.x, 0.001f);
        Assert.Equal(0, player.z);
        Assert.Equal((player.x, player.z), (Camera.main.transform.position.x, Camera.main.transform.position.z));
    }

    [Fact]
    public void ClickTurnsThePlayerAndFiresABulletEachHalfSecond()
    {
        LevelWithOneEnemy(1, new Vector3(-11, 0.5f, 11));

        Program.Execute("click 1500 540");
        Assert.Equal(1, GameObject.FindGameObjectWithTag("Player").transform.forward.x, 0.001f);
        Assert.Equal(1, Bullets());

        // No second shot within 0.5 s
        Program.Execute("click 1500 540");
        Program.Execute("wait 0.5");
        Assert.Equal(1, Bullets());
        // Half a second after the shot, the one bullet is expected between x = 6 and 6.5, moving
        // along +x, the direction the player turned to.
        Assert.InRange(Program.Find<BulletController>("Bullet").transform.position.x, 6f, 6.5f);

        // A click on the UI fires nothing
        Program.Execute("press HP");
        Assert.Equal(1, Bullets());

        Program.Execute("click 1500 540");
        // The cooldown has run out by now, so this click fires. After 2.3 s more, the first
        // bullet, 2.8 s old, still counts; 0.8 s later both are gone.
        Program.Execute("wait 2.3");
        Assert.Equal(2, Bullets());
        Program.Execute("wait 0.8");
        Assert.Equal(0, Bullets());
    }

    [Fact]
    public void TouchFiresOnAndroid()
    {
        LevelWithOneEnemy(1, new Vector3(-11, 0.5f, 11));
        // Set after the level starts, so from here on a mouse click must fire nothing and only a
        // touch off the UI fires.
        Application.platform = RuntimePlatform.Android;

        Program.Execute("click 1500 540");
        Assert.Equal(0, Bullets());

        // A tap on the UI fires nothing
        Program.Execute("press HP");
        Assert.Equal(0, Bullets());
        Program.Execute("touch 1500 540");
        Assert.Equal(1, Bullets());
    }

    [Fact]
    public void KilledEnemiesGiveTheirMaxHPAsGoldAndScore()
    {
        LevelWithOneEnemy(1, new Vector3(3, 0.5f, 0));
        Program.Execute("click 1500 540");
        Program.Execute("wait 0.5");
        Assert.Empty(Enemies());
        // An enemy with max HP 1 pays 1 gold and 1 score after a single hit.
        Assert.Equal(("Gold\n1", "Score\n1"), (Shown("Gold"), Shown("Score")));

        // A blue enemy takes two hits, and goes whole though its box sits on a child
        BoxOnAChild(LevelWithOneEnemy(2, new Vector3(3, 0.5f, 0)));
        Program.Execute("click 1500 540");
        Program.Execute("wait 0.5");
        // After one hit the blue enemy survives; the count of 2 is the enemy and its tagged Mesh
        // child.
        Assert.Equal(2, Enemies().Count);
        Program.Execute("click 1500 540");
        Program.Execute("wait 0.5");
        Assert.Empty(Enemies());
        // Gold and score start from 0 again after the restart, so 2 each is the blue enemy's max
        // HP alone.
        Assert.Equal(("Gold\n2", "Score\n2"), (Shown("Gold"), Shown("Score")));
    }

    [Fact]
    public void WavesGrowEveryFifteenSecondsUntilThePlayerDies()
    {
        Play.Start("001");
        Program.Execute("wait 0.02");
        Assert.Equal(10, Enemies().Count);
        Assert.Contains(Enemies(), enemy => enemy.GetComponent<EnemyController>().GetGold() == 2);
        // Every enemy of the first wave is expected on the square ring where the larger of |x| and
        // |z| is 12.
        Assert.All(Enemies(), enemy => Assert.Equal(12, System.Math.Max(System.Math.Abs(enemy.transform.position.x), System.Math.Abs(enemy.transform.position.z))));

        Program.Execute("wait 15.1");
        // At 15.1 s the second wave has joined: 11 more enemies make 21.
        Assert.Equal(21, Enemies().Count);

        Play.Start("001");
        Program.Execute("wait 13.5");
        // At 13.5 s one point of damage kills the player, whose HP starts at 1 as the upgrade test
        // shows, so no wave comes at 15 s and the count stays 10.
        Player().GetCharacter().DecreaseHP(1);
        Program.Execute("wait 2");
        Assert.Equal(10, Enemies().Count);
    }

    [Fact]
    public void EnemiesStopAndHitEachSecondUntilTheLevelRestarts()
    {
        GameObject enemy = LevelWithOneEnemy(1, new Vector3(1.5f, 0.5f, 0));
        Player().GetCharacter().SetMaxHP(3);

        // Placed 1.5 units from the player's start, the enemy reaches the player and hits once
        // within 1.2 s: 3 HP become 2.
        Program.Execute("wait 1.2");
        Assert.Equal("2 / 3", Shown("HP Text"));

        // Stopped, and waiting a second before the next hit
        Vector3 stopped = enemy.transform.position;
        Program.Execute("wait 0.5");
        Assert.Equal(stopped, enemy.transform.position);
        Assert.Equal("2 / 3", Shown("HP Text"));
        // The next hit lands between 1.7 s and 2.3 s, about a second after the first.
        Program.Execute("wait 0.6");
        Assert.Equal("1 / 3", Shown("HP Text"));

        Program.Execute("wait 1");
        // A third hit at about 3.3 s leaves 0 HP: the player object is gone and the lose texts
        // show.
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.Equal("YOU LOSE", Shown("Lose Message"));
        Assert.StartsWith("Restart In ", Shown("Restart Text"));

        Program.Execute("wait 3");
        // Three seconds later the level has restarted, with a player and without the lose message.
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        Assert.Null(Shown("Lose Message"));

        // The same when the player's box is no trigger, so the contact is a collision
        LevelWithOneEnemy(1, new Vector3(1.5f, 0.5f, 0));
        GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider>().isTrigger = false;
        Program.Execute("wait 1.2");
        // This player keeps the default max HP of 1, so one hit within 1.2 s ends the game.
        Assert.Equal(("0 / 1", "YOU LOSE"), (Shown("HP Text"), Shown("Lose Message")));
    }

    [Fact]
    public void HPUpgradeIsBoughtOnlyWhenAffordableAndDoublesItsPrice()
    {
        Play.Start("001");
        Program.Execute("press HP");
        // Pressing with 0 gold buys nothing: gold stays 0 and HP stays 1 / 1.
        Assert.Equal(("Gold\n0", "1 / 1"), (Shown("Gold"), Shown("HP Text")));

        Player().AddGold(3);
        Manager().UpdateTexts();
        Program.Execute("press HP");
        // With 3 gold the first upgrade costs 1: gold falls from 3 to 2 and HP rises to 2 / 2.
        Assert.Equal(("Gold\n2", "2 / 2"), (Shown("Gold"), Shown("HP Text")));

        // The next costs 2 and refills HP
        Player().GetCharacter().DecreaseHP(1);
        Program.Execute("press HP");
        Assert.Equal(("Gold\n0", "3 / 3"), (Shown("Gold"), Shown("HP Text")));
        // With 0 gold left, the button must be disabled for the next, dearer upgrade.
        Assert.False(Program.Find<Button>("HP").interactable);
    }

    [Fact]
    public void BombCostsThirtyAndSweepsThePathForTenSeconds()
    {
        BoxOnAChild(LevelWithOneEnemy(1, new Vector3(-4, 0.5f, 0)));
        Player().AddGold(29);
        Manager().UpdateTexts();
        // 29 gold is one short of the bomb's price of 30, so the button must not be interactable
        // yet.
        Assert.False(Program.Find<Button>("Bomb").interactable);
        Player().AddGold(1);
        Manager().UpdateTexts();

        Program.Execute("press Bomb");
        Assert.Equal("Gold\n0", Shown("Gold"));
        Transform skill = Program.Find<Skill>("Skill").transform;
        Transform path = Program.Find<PathFollow>("Path").transform;

        // From node to node in order, and back to the first
        Program.Execute("wait 1");
        // Within a second the sweep kills the enemy at x = -4, though its box sits on a tagged
        // child.
        Assert.Empty(Enemies());
        Program.Execute("wait 0.7");
        // At about 1.7 s the skill is within 0.6 of node 1; at about 6.5 s it is back near node 0,
        // the path's first node.
        Assert.InRange((skill.position - path.GetChild(1).position).magnitude, 0, 0.6f);
        Program.Execute("wait 4.8");
        Assert.InRange((skill.position - path.GetChild(0).position).magnitude, 0, 0.6f);

        Program.Execute("wait 3.6");
        // By 10.1 s the skill object is gone, ending the ten seconds.
        Assert.Null(Program.Find<Skill>("Skill"));
    }

    [Fact]
    public void PathGivesItsNodesInOrderAfterADraw()
    {
        Play.Start("001");
        Program.Execute("wait 0.02");

        PathFollow path = Program.Find<PathFollow>("Path");
        Assert.Equal(4, path.GetItemNumber());
        for (int i = 0; i < 4; ++i)
        {
            // The same object, not an equal one: each list item must be the path's child at that
            // index.
            Assert.Same(path.transform.GetChild(i), path.GetListItem(i));
        }
    }
}
