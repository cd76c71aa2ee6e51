/*
 * Checks the enemy tanks by stepping game time: how the pooled twenty come out, drive the grid,
 * fire, die, drop pickups and end the level or the game. Every test starts with Play, directly or
 * through FirstEnemy, and reads the statics of the game scripts, so each assertion depends on the
 * waits before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    // Into a level until its first enemy has been out for a second, its release over.
    static GameObject FirstEnemy()
    {
        Play();
        Do("wait 3.8");
        return SpawnManager.tanks[0];
    }

    static void ShootAtTank(GameObject tank)
    {
        Vector3 centre = tank.transform.GetChild(0).position;
        ShootAt(centre.x, centre.y);
    }

    [Fact]
    public void TwentyTanksComeInWavesOfAtMostFour()
    {
        Play();
        // Frozen enemies stay where they appear, so the positions asserted below are spawn points.
        GameLevelProgress.timeStop = true;
        Assert.Equal(20, SpawnManager.tanks.Count(t => !t.activeSelf));
        Assert.Equal(20, InterfaceAI.InterfaceAIList.Count(icon => icon.activeSelf));
        // The first tank appears between 2.72 s and 2.76 s after Play returns, on the top row at y
        // 800.
        Do("wait 2.72");
        Assert.Equal(0, GameLevelProgress.AIAlive);
        Do("wait 0.04");
        Assert.Equal(1, GameLevelProgress.AIAlive);
        Assert.Equal(new Vector3(384, 800, 0), SpawnManager.tanks[0].transform.position);
        // Icons go from the end of the list.
        Assert.False(InterfaceAI.InterfaceAIList[19].activeSelf);
        Do("wait 23.6");
        Assert.Equal(4, GameLevelProgress.AIAlive);
        // Spawn points run middle, right, left, middle; the fourth tank is the bonus one.
        Assert.Equal(new[] { 384f, 768, 0, 384 }, SpawnManager.tanks.Take(4).Select(t => t.transform.position.x));
        Assert.Equal(new[] { false, false, false, true }, SpawnManager.tanks.Take(4).Select(t => t.GetComponent<AITrigger>().bonus));
        Assert.True(SpawnManager.tanks[3].GetComponent<Animator>().GetBool("BonusSpawn"));
        // Six more seconds bring no fifth tank while four are alive.
        Do("wait 6");
        Assert.Equal(4, GameLevelProgress.AIalreadySpawned);
        Assert.Equal(16, InterfaceAI.InterfaceAIList.Count(icon => icon.activeSelf));
    }

    [Fact]
    public void EnemiesDriveTheGridAndFire()
    {
        GameObject tank = FirstEnemy();
        AIMovement movement = tank.GetComponent<AIMovement>();
        Assert.False(movement.invul);
        Assert.True(tank.transform.position.y < 800);
        Assert.True(AIMovement.SMove.isPlaying);
        // The last pooled shell is this enemy's; the player's shells sit at the front of the list.
        GameObject shell = AIMovement.bullets.Last();
        Assert.True(shell.GetComponent<BulletController>().AIOwner);
        bool fired = false;
        // Polls up to 150 steps of 0.02 s, 3 s in all, until the enemy fires.
        for (int i = 0; i < 150 && !fired; i++)
        {
            Do("wait 0.02");
            fired = shell.activeSelf;
        }
        Assert.True(fired);
        Assert.Equal(tank.transform.GetChild(0).rotation, shell.transform.rotation);
        Assert.Equal(0, tank.transform.position.x % 32);
    }

    [Fact]
    public void BlockedEnemyTurnsOnItsCell()
    {
        GameObject tank = FirstEnemy();
        Do("wait 3");
        // Down the middle, the steel at rows 12 and 13 stops it on row 15.
        Vector3 p = tank.transform.position;
        Assert.True(p.x % 32 == 0 || p.y % 32 == 0);
        Assert.True(p.y >= 15 * 32 || p.x != 384);
        for (int i = 0; i < 300; i++)
        {
            Do("wait 0.02");
            // Each step maps the position to cell x/32, y/32; the tank covers that cell, the one
            // to its right and the two in the row below, and all four must hold 0 or 8.
            int x = (int)(tank.transform.position.x / 32), y = (int)(tank.transform.position.y / 32);
            Assert.True(x >= 0 && x <= 24 && y >= 1 && y <= 25);
            Assert.True(new[] { Map.map[y, x], Map.map[y, x + 1], Map.map[y - 1, x], Map.map[y - 1, x + 1] }.All(c => c == 0 || c == 8));
        }
    }

    [Fact]
    public void PlayersShellKillsAnEnemy()
    {
        GameObject tank = FirstEnemy();
        ShootAtTank(tank);
        Assert.False(tank.activeSelf);
        // A kill gives 100 points and takes one from the 20 enemies of the level and one from
        // those alive.
        Assert.Equal((100, 19, 0), (GameLevelProgress.score, GameLevelProgress.aiCount, GameLevelProgress.AIAlive));
        GameObject blow = AITrigger.blowList.Single(b => b.name == "AIBlow");
        Do("wait 0.02");
        Assert.True(blow.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(BonusesManager.bonusSpawned);
    }

    [Fact]
    public void ReleasingEnemiesSurviveShellsAndEnemyShellsBlowUpOnThePlayer()
    {
        Play();
        // At 2.82 s the first tank is out but still in its release, when shells do not hurt it.
        Do("wait 2.82");
        GameObject tank = SpawnManager.tanks[0];
        Assert.True(tank.GetComponent<AIMovement>().invul);
        ShootAtTank(tank);
        Assert.True(tank.activeSelf);
        Do("wait 1");
        GameObject enemyShell = AIMovement.bullets.Last();
        // Placed on its own tank, the enemy's shell leaves it and the enemy count as they were.
        enemyShell.SetActive(true);
        enemyShell.transform.position = tank.transform.GetChild(0).position;
        Do("wait 0.02");
        Assert.True(tank.activeSelf);
        Assert.Equal(20, GameLevelProgress.aiCount);
        enemyShell.transform.position = Player.transform.GetChild(0).position;
        Do("wait 0.02");
        Assert.Equal("PlayerBlow", AITrigger.blowList.Last().name);
        Do("wait 0.02");
        Assert.False(enemyShell.activeSelf);
    }

    [Fact]
    public void BonusTankDeathSpawnsAPickup()
    {
        GameObject tank = FirstEnemy();
        tank.GetComponent<AITrigger>().bonus = true;
        ShootAtTank(tank);
        GameObject pickup = BonusesManager.bonusSpawned.Single();
        Assert.Equal("Bonus", pickup.tag);
        // The pickup's x is 16 past a multiple of 32.
        Assert.Equal(16, pickup.transform.position.x % 32);
        Assert.True(One<BonusesSpawn>().SoundSpawnBonus.isPlaying);
    }

    [Fact]
    public void LastEnemyDeathWinsTheLevel()
    {
        GameObject tank = FirstEnemy();
        GameLevelProgress.aiCount = 1;
        ShootAtTank(tank);
        Do("wait 0.02");
        Assert.False(AIMovement.SMove.isPlaying);
        // The score screen shows between 0.98 s and 1.02 s after the step of the kill, with every
        // pool and list of the level emptied.
        Do("wait 0.96");
        Assert.Null(Find("ScoreScreen"));
        Do("wait 0.04");
        Assert.NotNull(Find("ScoreScreen"));
        Assert.Null(Find("Controls"));
        Assert.True(new[] { Map.allObject, Map.spawnObjects, SpawnManager.tanks, AITrigger.blowList, AIMovement.bullets, InterfaceAI.InterfaceAIList }.All(l => l.Count == 0));
        Assert.Empty(BaseManager.baseTexture);
        Assert.Null(Find("Brick"));
        Assert.Null(Find("Shell"));
    }

    [Fact]
    public void ShellOnTheBaseEndsTheGameAndPlayAgainRestoresIt()
    {
        Play();
        GameObject baseObject = Find("Base");
        // A shell on the base at (416, 32) takes every life at once.
        ShootAt(416, 32);
        Assert.Equal(0, GameLevelProgress.playerLifes);
        Assert.True(baseObject.GetComponent<Animator>().GetBool("IsDestroyed"));
        Do("wait 0.02", "axis Vertical 1", "wait 1");
        Assert.Equal(32, Player.transform.position.y);
        Assert.False(PlayerController.permissionActions);
        Assert.Equal(("0", "1"), (GameLevelProgress.currWorld, GameLevelProgress.lastWorld));
        // The score screen comes between 4.92 s and 5.02 s after the hit.
        Do("wait 3.9");
        Assert.Null(Find("ScoreScreen"));
        Do("wait 0.1");
        Assert.NotNull(Find("ScoreScreen"));
        Assert.Empty(Map.allObject);
        // Play again restores three lives and world 1; 2.1 s later the level has its 100 objects
        // and 20 enemies again.
        Do("axis Vertical 0", "click PlayAgainYes", "wait 0.04");
        Assert.Equal((3, "1"), (GameLevelProgress.playerLifes, GameLevelProgress.currWorld));
        Assert.Equal("Level 1", TextOf("StartLevelText"));
        Do("wait 2.1");
        Assert.Equal(100, Map.allObject.Count);
        Assert.Equal(20, GameLevelProgress.aiCount);
    }
}
