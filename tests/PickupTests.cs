/*
 * Checks the pickups: where they appear, what touching each type does to the player, the score and
 * the enemies, and how long each effect lasts. Touched or expired pickups are parked at (3500,
 * 3500) rather than removed, and one replaced by a newer pickup goes to (5000, 5000).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    /// <summary>
    /// Where the player's tank stands when a level starts.
    /// </summary>
    static readonly Vector3 playerCentre = new Vector3(288, 32, 0);

    // A pickup of one type, where BonusesSpawn puts them, then moved onto the player's tank.
    static GameObject Touch(BonusesTrigger.Types type)
    {
        GameObject pickup = Object.Instantiate(One<BonusesSpawn>().BonusPrefabs[(int)type], playerCentre, Quaternion.identity);
        BonusesManager.bonusSpawned.Add(pickup);
        Do("wait 0.02");
        return pickup;
    }

    [Fact]
    public void TouchedPickupScoresAndShowsItsPopupForASecond()
    {
        Play();
        One<BonusesSpawn>().BonusMethod();
        GameObject pickup = BonusesManager.bonusSpawned.Single();
        Vector3 cell = pickup.transform.position;
        // A pickup lands with x 16 past a multiple of 32 and y on one, inside 800 by 800.
        Assert.True((cell.x - 16) % 32 == 0 && cell.y % 32 == 0 && cell.x < 800 && cell.y < 800);
        pickup.transform.position = playerCentre;
        Do("wait 0.02");
        // A touch gives 500 points, and the pickup is parked off the field with its sound playing.
        Assert.Equal(500, GameLevelProgress.score);
        Assert.Equal(new Vector3(3500, 3500, 0), pickup.transform.position);
        Assert.True(pickup.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("500", TextOf("ScoreText"));
        // The score popup lasts between 1.0 s and 1.02 s after the touch.
        Do("wait 1");
        Assert.NotNull(Find("ScorePopup"));
        Do("wait 0.02");
        Assert.Null(Find("ScorePopup"));
    }

    [Fact]
    public void NewPickupSendsTheOlderAway()
    {
        Play();
        One<BonusesSpawn>().BonusMethod();
        One<BonusesSpawn>().BonusMethod();
        Assert.Equal(new Vector3(5000, 5000, 0), BonusesManager.bonusSpawned[0].transform.position);
        Assert.NotEqual(new Vector3(5000, 5000, 0), BonusesManager.bonusSpawned[1].transform.position);
    }

    [Fact]
    public void UntouchedPickupLeavesAfter30sAndIsGone30sLater()
    {
        Play();
        GameLevelProgress.timeStop = true;
        One<BonusesSpawn>().BonusMethod();
        GameObject pickup = BonusesManager.bonusSpawned.Single();
        Vector3 cell = pickup.transform.position = new Vector3(656, 640, 0);
        // Untouched, it is parked between 30.0 s and 30.04 s after it appears and switched off
        // between 60.0 s and 60.04 s.
        Do("wait 30");
        Assert.Equal(cell, pickup.transform.position);
        Do("wait 0.04");
        Assert.Equal(new Vector3(3500, 3500, 0), pickup.transform.position);
        Do("wait 29.96");
        Assert.True(pickup.activeSelf);
        Do("wait 0.04");
        Assert.False(pickup.activeSelf);
    }

    [Fact]
    public void LifePickupAddsALife()
    {
        Play();
        Touch(BonusesTrigger.Types.Bonus_Life);
        Assert.Equal(4, GameLevelProgress.playerLifes);
        // The lives text catches up one step after the touch.
        Do("wait 0.02");
        Assert.Equal("4", TextOf("Lives"));
    }

    [Fact]
    public void TankPickupRaisesTheTankLevelUpToFour()
    {
        Play();
        Touch(BonusesTrigger.Types.Bonus_UpTank);
        Animator animator = Player.GetComponent<Animator>();
        Assert.Equal(2, GameLevelProgress.playerTankLevel);
        Assert.True(animator.GetBool("isLevel2") && !animator.GetBool("isLevel1"));
        // At level 4 another tank pickup changes nothing.
        GameLevelProgress.playerTankLevel = 4;
        Touch(BonusesTrigger.Types.Bonus_UpTank);
        Assert.Equal(4, GameLevelProgress.playerTankLevel);
        Assert.True(animator.GetBool("isLevel4"));
    }

    [Fact]
    public void HelmetShieldsTheTankFor10s()
    {
        Play();
        Touch(BonusesTrigger.Types.Bonus_Kaska);
        Assert.True(Player.GetComponent<PlayerController>().invul);
        Assert.True(Find("Shield").GetComponent<Animator>().GetBool("shieldActive"));
        // The shield ends between 9.96 s and 10.0 s after the touch.
        Do("wait 9.96");
        Assert.True(Player.GetComponent<PlayerController>().invul);
        Do("wait 0.04");
        Assert.False(Player.GetComponent<PlayerController>().invul);
    }

    [Fact]
    public void BasePickupTurnsTheBaseWallsToSteelFor20s()
    {
        Play();
        // A part knocked out beforehand comes back with the steel.
        BaseManager.baseTexture[0].transform.GetChild(0).gameObject.SetActive(false);
        Touch(BonusesTrigger.Types.Base_Defense);
        Assert.True(BaseManager.baseTexture.All(w => w.isInvulnarable));
        Assert.All(BaseManager.baseTexture[0].parts, p => Assert.True(p.gameObject.activeSelf && p.isInvulnarable));
        // By 17 s after the touch the walls are brick again; they are steel at 17.52 s and brick
        // by 20.02 s.
        Do("wait 17");
        Assert.False(BaseManager.baseTexture[0].isInvulnarable);
        // A part broken while the walls flash back to brick stands and counts again with the steel.
        WallCleanse top = BaseManager.baseTexture.First(w => w.transform.position == new Vector3(384, 64, 0)).GetComponent<WallCleanse>();
        // (392, 88) is 8 and 24 units into the wall at (384, 64), the centre of one of its four
        // 16-unit parts.
        ShootAt(392, 88);
        Assert.Equal(3, top.wallsAlive);
        Do("wait 0.5");
        Assert.True(BaseManager.baseTexture[0].isInvulnarable);
        Assert.Equal(4, top.wallsAlive);
        Do("wait 2.5");
        Assert.False(BaseManager.baseTexture[0].isInvulnarable);
    }

    [Fact]
    public void TimeStopFreezesEnemiesFor15s()
    {
        Play();
        GameObject pickup = Touch(BonusesTrigger.Types.Bonus_TimeStop);
        Assert.True(GameLevelProgress.timeStop);
        // Three seconds let the first enemy appear; it then holds still until the stop ends
        // between 14.9 s and 15.0 s after the touch.
        Do("wait 3");
        GameObject tank = SpawnManager.tanks[0];
        Vector3 held = tank.transform.position;
        Do("wait 11.9");
        Assert.Equal(held, tank.transform.position);
        Assert.True(GameLevelProgress.timeStop);
        Do("wait 0.1");
        Assert.False(GameLevelProgress.timeStop);
        Assert.True(pickup.activeSelf);
    }

    [Fact]
    public void GrenadeKillsEveryEnemyOnTheField()
    {
        Play();
        GameLevelProgress.timeStop = true;
        Do("wait 8.7");
        Assert.Equal(2, GameLevelProgress.AIAlive);
        Touch(BonusesTrigger.Types.Bonus_DestroyAI);
        // Two kills add 200 to the pickup's 500 and take the 20 enemies down to 18.
        Assert.Equal((0, 18, 700), (GameLevelProgress.AIAlive, GameLevelProgress.aiCount, GameLevelProgress.score));
        Assert.False(SpawnManager.tanks[0].activeSelf || SpawnManager.tanks[1].activeSelf);
    }
}
