/*
 * Checks a level in play: how its map is built, how the player's tank drives, fires and breaks
 * walls, how shells and explosions end, pause, the FPS text and the camera's letterbox. Time moves
 * in 0.02 s steps, and map cells are indexed row first, by y/32 and then x/32.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void LevelIsBuiltFromItsMap()
    {
        Play();
        Assert.Equal(100, Map.allObject.Count);
        Assert.Equal(new Vector3(128, 192, 0), Map.allObject.Single(go => go.name == "Brick" && go.transform.position.y == 192 && go.transform.position.x == 128).transform.position);
        Assert.Equal(8, BaseManager.baseTexture.Count);
        Assert.Equal(new[] { 0f, 384, 768 }, Map.spawnObjects.Select(go => go.transform.position.x));
        Assert.Equal((0, 3), (Map.map[25, 12], Map.mapFPlayer[25, 12]));
        // map[6, 4] is the brick at (128, 192): 192/32 = 6 and 128/32 = 4.
        Assert.Equal((1, 2, 5, 9, 8), (Map.map[6, 4], Map.map[12, 12], Map.map[2, 11], Map.map[0, 12], Map.map[3, 5]));
        Assert.Equal(("3", "1"), (TextOf("Lives"), TextOf("Level")));
    }

    [Fact]
    public void TankDrivesCellByCellUntilABrickStopsIt()
    {
        Play();
        PlayerController controller = Player.GetComponent<PlayerController>();
        Do("axis Vertical 1", "wait 0.5");
        Assert.True(controller.playerMoveSound.isPlaying);
        Assert.NotNull(Find("UpHighlight"));
        Do("wait 1.5");
        // After 2 s of holding up the tank stops in row 5, y 160 to 163, and row 4 at column 9
        // holds 4.
        Assert.Equal(5, PlayerController.playerY);
        Assert.InRange(Player.transform.position.y, 160, 163);
        Assert.Equal(4, Map.map[4, 9]);
        Do("axis Vertical 0", "wait 0.02");
        Assert.False(controller.playerMoveSound.isPlaying);
        Assert.Null(Find("UpHighlight"));
    }

    [Fact]
    public void JoystickDragDrivesTheTankUntilTheBaseWallStopsIt()
    {
        Play();
        Do("drag 250 150", "wait 1");
        Assert.NotNull(Find("RightHighlight"));
        Assert.Equal(Quaternion.Euler(0, 0, 270), Find("PlayerSprite").transform.rotation);
        Assert.Equal(9, PlayerController.playerX);
        Do("release", "wait 0.02");
        Assert.Null(Find("RightHighlight"));
    }

    [Fact]
    public void ConveyorPushesTheTankOn()
    {
        Play();
        Do("axis Vertical 1", "wait 0.5", "axis Vertical 0", "axis Horizontal -1");
        // Steps until the tank's controls are taken away, at most 100 steps; at that moment it is
        // in column 5.
        for (int i = 0; i < 100 && PlayerController.permissionActions; i++) Do("wait 0.02");
        Do("axis Horizontal 0");
        Assert.Equal(5, PlayerController.playerX);
        // Within 2 s the controls return, with the tank pushed on to the left and stopped on the
        // grid at x 128 or less.
        Do("wait 2");
        Assert.True(PlayerController.permissionActions);
        Assert.True(Player.transform.position.x <= 128 && Player.transform.position.x % 32 == 0);
    }

    [Fact]
    public void ReleasedTankWaitsASecondAndIsInvulnerableForThree()
    {
        Cartridge();
        Do("click 1", "wait 2.1");
        // Between 2.1 s and 2.6 s after the click the tank neither moves, fires nor shows; by 3.2
        // s it does and cannot be hurt, and by 5.2 s it can.
        Do("axis Vertical 1", "click Fire1", "wait 0.5");
        Assert.Equal(32, Player.transform.position.y);
        Assert.DoesNotContain(AIMovement.bullets, b => b.activeSelf);
        Assert.Null(Find("PlayerSprite"));
        Do("wait 0.6");
        Assert.NotNull(Find("PlayerSprite"));
        Assert.True(Player.transform.position.y > 32);
        Assert.True(Player.GetComponent<PlayerController>().invul);
        Do("wait 2");
        Assert.False(Player.GetComponent<PlayerController>().invul);
    }

    [Fact]
    public void FireShootsOneShellAlongTheGun()
    {
        Play();
        Do("click Fire1");
        Assert.True(Shell.activeSelf);
        // The shell starts 32 above the tank's centre at (288, 32).
        Assert.Equal(new Vector3(288, 64, 0), Shell.transform.position);
        Assert.Equal(1, BulletController.BulletsFromPlayer);
        // A pickup in its way lets the shell fly on and keeps it counted.
        UnityEngine.Object.Instantiate(One<BonusesSpawn>().BonusPrefabs[0], new Vector3(288, 90, 0), Quaternion.identity);
        Do("wait 0.02");
        // One step moves the level 1 shell 9.6 units, 480 units a second.
        Assert.Equal(64 + 9.6f, Shell.transform.position.y, 3);
        Do("wait 0.02");
        Assert.Equal(1, BulletController.BulletsFromPlayer);
        Assert.True(Find("Fire1Highlight").activeSelf);
        // With one shell out at level 1, Fire2 launches no second one.
        Do("click Fire2");
        Assert.False(AIMovement.bullets[1].activeSelf);
        Shell.transform.position = new Vector3(2000, 400, 0);
        Do("wait 0.02");
        Assert.False(Shell.activeSelf);
        Assert.Equal(0, BulletController.BulletsFromPlayer);
        // Fire is refused right after a shell and accepted 0.24 s later.
        Do("click Fire1");
        Assert.False(Shell.activeSelf);
        Do("wait 0.24", "click Fire1");
        Assert.True(Shell.activeSelf);
    }

    [Fact]
    public void LevelThreeTankFiresTwoFasterShells()
    {
        Play();
        GameLevelProgress.playerTankLevel = 3;
        // One step to the left turns the tank, and the gun then points at 90 degrees.
        Do("axis Horizontal -1", "wait 0.02", "axis Horizontal 0", "click Fire1", "click Fire1");
        Assert.Equal(Quaternion.Euler(0, 0, 90), Shell.transform.rotation);
        Do("wait 0.02");
        // Both shells count at once, but the second stays off until 0.24 s later, and a third
        // press adds none.
        Assert.Equal(2, BulletController.BulletsFromPlayer);
        Assert.Equal(80, Shell.GetComponent<BulletController>().bulletSpeed);
        Assert.False(AIMovement.bullets[1].activeSelf);
        Do("wait 0.24");
        Assert.True(AIMovement.bullets[1].activeSelf);
        Do("click Fire1");
        Assert.Equal(2, BulletController.BulletsFromPlayer);
    }

    [Fact]
    public void BrickLosesAPartPerHitAndLeavesTheMapAfterItsFourth()
    {
        Play();
        GameObject brick = Map.allObject.First(go => go.transform.position == new Vector3(128, 192, 0));
        // Each point is the centre of one 16-unit part of the brick at (128, 192); waits of 0.24 s
        // let the gun fire again.
        foreach (var part in new[] { (136, 200), (152, 200), (136, 216) })
        {
            ShootAt(part.Item1, part.Item2);
            Do("wait 0.24");
        }
        Assert.Equal(1, brick.GetComponent<WallCleanse>().wallsAlive);
        Assert.Equal(3, AITrigger.blowList.Count(b => b.name == "WallBlow"));
        Assert.False(Shell.activeSelf);
        // With one part left the map cell still holds 1; the fourth hit empties it.
        Assert.Equal(1, Map.map[6, 4]);
        ShootAt(152, 216);
        Assert.False(brick.activeSelf);
        Assert.Equal(0, Map.map[6, 4]);
    }

    [Fact]
    public void SteelStopsShellsUntilTheTankReachesLevelFour()
    {
        Play();
        GameObject steel = Map.allObject.First(go => go.name == "Steel");
        ShootAt(steel.transform.position.x + 8, steel.transform.position.y + 8);
        Assert.False(Shell.activeSelf);
        // Below level 4 the steel keeps its part and gives a plain "Blow" explosion.
        Assert.True(steel.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Blow", AITrigger.blowList.Last().name);
        Do("wait 0.24");
        GameLevelProgress.playerTankLevel = 4;
        ShootAt(steel.transform.position.x + 8, steel.transform.position.y + 8);
        Assert.False(steel.activeSelf);
        Assert.Equal(0, Map.map[(int)steel.transform.position.y / 32, (int)steel.transform.position.x / 32]);
    }

    [Fact]
    public void BordersAndShellsStopShellsAndExplosionsVanish()
    {
        Play();
        // x -10 is past the left edge, where the border stops the shell with its sound.
        ShootAt(-10, 400);
        Assert.False(Shell.activeSelf);
        Assert.True(Find("Border").GetComponent<AudioSource>().isPlaying);
        GameObject blow = AITrigger.blowList.Single();
        // The explosion lasts between 1.9 s and 2.02 s.
        Do("wait 1.9");
        Assert.True(blow.activeSelf);
        Do("wait 0.12");
        Assert.False(blow.activeSelf);

        GameLevelProgress.playerTankLevel = 3;
        Do("axis Horizontal -1", "wait 0.02", "axis Horizontal 0", "click Fire1", "click Fire1", "wait 0.26");
        // Putting the second shell on the first ends both and leaves no player shell counted.
        AIMovement.bullets[1].transform.position = Shell.transform.position;
        Do("wait 0.02");
        Assert.False(Shell.activeSelf || AIMovement.bullets[1].activeSelf);
        Assert.Equal(0, BulletController.BulletsFromPlayer);
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeStartsIt()
    {
        Play();
        Do("axis Vertical 1", "click Pause", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(32, Player.transform.position.y);
        Do("click Resume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Player.transform.position.y > 32);
    }

    [Fact]
    public void FpsCounterShowsMillisecondsAndFrames()
    {
        Cartridge();
        Do("wait 3");
        Assert.Equal("20.0 ms (50 fps)", TextOf("FPS"));
    }

    [Theory]
    [InlineData(1024, 768, 0, 0.109375f, 1, 0.78125f, 440)]
    [InlineData(1280, 752, 0, 0, 1, 1, 482)]
    [InlineData(1920, 1080, 0.02f, 0, 0.96f, 1, 440)]
    public void CameraLetterboxesTo1024By600(int width, int height, float x, float y, float w, float h, float size)
    {
        Boot();
        Screen.SetResolution(width, height, true);
        Do("wait 3.02", "click 1", "wait 0.06");
        Camera cam = One<CameraAspect>().mainCam;
        Assert.Equal(new Rect(x, y, w, h).ToString(), cam.rect.ToString());
        Assert.Equal(size, cam.orthographicSize);
    }
}
