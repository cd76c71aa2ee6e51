/*
 * Builds the example's three scenes in code and registers them with SceneManager under indexes 0,
 * 1 and 2. Obj creates a named, tagged, optionally inactive object, and At, Label, Btn and Box add
 * position, text, buttons and square colliders on top of it. Each builder sets the scripts' public
 * fields by hand, as the inspector would. Game lays out the cameras, UI, controls, cartridge
 * screen and GameStart, then GameLevel fills the inactive "Scripts" object with the level.
 * Templates that scripts instantiate are handed to SceneManager.MakePrefab only once all their
 * components are added.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the three scenes, made in code with the objects, components and inspector values
/// that the scripts use. Prefabs are kept out of the scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 0 is what Program loads first, and index 2 is what MenuNavigate reloads to restart a
    /// level.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, Splash);
        SceneManager.Register(1, Menu);
        SceneManager.Register(2, Game);
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged", params Type[] components)
    {
        // The listed components are added by the GameObject constructor, before the tag, active
        // state and parent are set.
        var go = new GameObject(name, components);
        go.tag = tag;
        go.SetActive(active);
        // With worldPositionStays false, later At calls give positions relative to this parent.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static GameObject At(GameObject go, float x, float y)
    {
        // The position is local, so for a child it adds to its parents' offsets. The player's Gun
        // at (0, 32) under its sprite at (32, 0) under the player at (256, 32) sits at (288, 64)
        // while nothing is rotated.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, Transform parent = null)
        => Obj(name, parent, true, "Untagged", typeof(RectTransform), typeof(Text)).GetComponent<Text>();

    // A button with its label; the host's "click NAME" runs its onClick.
    static Button Btn(string name, Transform parent, Action onClick, string label = "")
    {
        // The button carries its own Text, so LabelOf can hand that label to the localisation
        // scripts.
        Button button = Obj(name, parent, true, "Untagged", typeof(RectTransform), typeof(Button), typeof(Text)).GetComponent<Button>();
        button.GetComponent<Text>().text = label;
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text LabelOf(Button button) => button.GetComponent<Text>();

    static BoxCollider2D Box(GameObject go, float size, float offsetX = 0, float offsetY = 0)
    {
        // The collider is a square of the given side, moved by the offset. Box(basePrefab, 64, 32,
        // 32) centres a 64-unit square on the two-by-two cells above and right of the block's
        // corner.
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.offset = new Vector2(offsetX, offsetY);
        return box;
    }

    static void Splash()
    {
        // Both language splashes start inactive for SplashLoad to choose between.
        SplashLoad splash = Obj("Splash").AddComponent<SplashLoad>();
        splash.EngSplash = Obj("EngSplash", null, false);
        splash.RuSplash = Obj("RuSplash", null, false);
    }

    static void Menu()
    {
        InitializeMenu menu = Obj("Menu").AddComponent<InitializeMenu>();
        // The dialog starts inactive, so its CloseGame label and its Yes and No buttons are hidden
        // along with it.
        GameObject exitDialog = Obj("ExitDialog", null, false);
        menu.ExitFromGame = exitDialog;
        menu.SoundText = Label("SoundState");
        menu.VibroText = Label("VibroState");
        menu.PassedPercent = Label("PassedPercent");
        menu.Hiscore = Label("Hiscore");

        MenuLocalisation localisation = menu.gameObject.AddComponent<MenuLocalisation>();
        // These two buttons toggle the settings through InitializeMenu, and their own labels are
        // what MenuLocalisation rewrites.
        localisation.Sound = LabelOf(Btn("Sound", null, menu.SoundToogle));
        localisation.Vibro = LabelOf(Btn("Vibro", null, menu.VibroToogle));
        localisation.Passed = Label("Passed");
        localisation.Score = Label("Score");
        localisation.ChooseCartridge = Label("ChooseCartridge");
        localisation.closeGame = Label("CloseGame", exitDialog.transform);
        localisation.Yes = LabelOf(Btn("Yes", exitDialog.transform, menu.ButtonExitGame));
        localisation.No = LabelOf(Btn("No", exitDialog.transform, menu.ButtonReturnToGame));
        localisation.FstEng = Obj("FstEng");
        localisation.FstRU = Obj("FstRU");
        localisation.SndEng = Obj("SndEng");
        localisation.SndRU = Obj("SndRU");
        localisation.TrdEng = Obj("TrdEng");
        localisation.TrdRU = Obj("TrdRU");

        foreach (string world in new[] { "1", "2", "3" })
        {
            // Declaring the variable before Btn returns lets the lambda refer to this loop pass's
            // own button. The lambda runs only on click, when the variable is already set.
            Button button = null;
            button = Btn(world, null, () => menu.ButtonWorld(button.gameObject), world);
        }
        }

    static void Game()
    {
        // Cameras: the main one frames the 26 x 26 field of 32-unit cells and the HUD beside it.
        GameObject mainCam = At(Obj("MainCamera", null, true, "MainCamera", typeof(Camera)), 470, 416);
        // An orthographic size of 440 shows 440 units above and below the camera's y of 416, so
        // from -24 to 856. That covers the field's 0 to 832 (26 × 32) with a margin.
        mainCam.GetComponent<Camera>().orthographicSize = 440;
        // The cartridge camera starts off; WaitTillCameraOnCartridge receives both cameras.
        GameObject cartridgeCam = Obj("CartridgeCamera", null, false, "Untagged", typeof(Camera));
        CameraAspect aspect = Obj("CameraAspect").AddComponent<CameraAspect>();
        aspect.mainCam = mainCam.GetComponent<Camera>();
        Obj("FPSCounter").AddComponent<FPSCounter>().fpsTexfield = Label("FPS");

        Pause pause = Obj("PauseControl").AddComponent<Pause>();
        MenuNavigate navigate = Obj("MenuNavigate").AddComponent<MenuNavigate>();
        // This button gets an empty listener, so clicking it runs nothing here; GameStart and Map
        // keep references to it.
        Button menuButton = Btn("Menu", null, () => { });
        Button pauseButton = Btn("Pause", null, pause.PauseGame);

        GameLocalisation localisation = Obj("GameLocalisation").AddComponent<GameLocalisation>();
        // The plain labels are grouped as children of the localisation object.
        Transform texts = localisation.transform;
        localisation.Menu = Label("MenuTitle", texts);
        localisation.Continue = LabelOf(Btn("Resume", null, pause.UnPause));
        localisation.PlayAgain = Label("PlayAgain", texts);
        localisation.PlayAgainSure = Label("PlayAgainSure", texts);
        // Confirming a restart runs MenuNavigate.PlayAgainThisLevelYesButton, which reloads scene
        // 2.
        localisation.YesPlayAgain = LabelOf(Btn("PlayAgainYes", null, navigate.PlayAgainThisLevelYesButton));
        localisation.NoPlayAgain = Label("PlayAgainNo", texts);
        localisation.SelectLevel = Label("SelectLevel", texts);
        localisation.Sound = Label("Sound", texts);
        localisation.Vibro = Label("Vibro", texts);
        localisation.CloseGame = Label("CloseGame", texts);
        localisation.currWorld = Label("CurrentWorld", texts);
        localisation.changeWorld = Label("ChangeWorld", texts);
        localisation.AreUSure = Label("AreYouSure", texts);
        localisation.Yes = Label("Yes", texts);
        localisation.No = Label("No", texts);

        // The HUD and the level-select panel with its cursor arrows and 36 level buttons.
        InterfaceLevelsNDLifes hud = Obj("HUD").AddComponent<InterfaceLevelsNDLifes>();
        hud.PlayerLifes = Label("Lives", hud.transform);
        hud.CurrentLevel = Label("Level", hud.transform);
        hud.ButtonClicked = navigate;
        // The level-select panel starts hidden, and the banner script gets the panel itself as
        // menuUI.
        GameObject levelSelect = Obj("LevelSelect", null, false);
        FUCKINGBANNER banner = levelSelect.AddComponent<FUCKINGBANNER>();
        banner.menuUI = levelSelect;
        Btn("Left", levelSelect.transform, banner.leftBtn_Clicked);
        Btn("Right", levelSelect.transform, banner.rightBtn_Clicked);
        Btn("Up", levelSelect.transform, banner.upBtn_Clicked);
        Btn("Down", levelSelect.transform, banner.downBtn_Clicked);
        for (int level = 1; level <= 36; level++)
        {
            Button button = null;
            // Each of the 36 buttons is named and labelled with its level number, 1 to 36, and
            // passes its own label Text to hud.ButtonClick.
            button = Btn(level.ToString(), levelSelect.transform, () => hud.ButtonClick(LabelOf(button)), level.ToString());
        }

        // The controls: joystick and fire buttons.
        GameObject controls = Obj("Controls");
        // The "Joystick" tag is what Program's drag and release commands search for; the
        // background image is 200 units square.
        Joystick joystick = At(Obj("Joystick", controls.transform, true, "Joystick", typeof(RectTransform), typeof(Image)), 150, 150).AddComponent<Joystick>();
        joystick.bgImg = joystick.GetComponent<Image>();
        joystick.bgImg.rectTransform.sizeDelta = new Vector2(200, 200);
        joystick.joystickIMg = Obj("Knob", joystick.transform, true, "Untagged", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        // joyHa is the knob's object, and the four direction highlights below start hidden.
        joystick.joyHa = joystick.joystickIMg.gameObject;
        joystick.LeftClickJoystick = Obj("LeftHighlight", joystick.transform, false);
        joystick.RightClickJoystick = Obj("RightHighlight", joystick.transform, false);
        joystick.UpClickJoystick = Obj("UpHighlight", joystick.transform, false);
        joystick.DownClickJoystick = Obj("DownHighlight", joystick.transform, false);
        PlayerInput input = Obj("PlayerInput", controls.transform).AddComponent<PlayerInput>();
        // Each fire button passes its button name as a string to PlayerInput.PressButton; the
        // highlights under them start hidden.
        Button fire1 = Btn("Fire1", controls.transform, () => input.PressButton("Fire1"));
        Button fire2 = Btn("Fire2", controls.transform, () => input.PressButton("Fire2"));
        input.ButtonFireClicked = Obj("Fire1Highlight", fire1.transform, false);
        input.ButtonFireClicked2 = Obj("Fire2Highlight", fire2.transform, false);

        // The cartridge screen shown while no level is selected.
        GameObject cartridge = Obj("Cartridge", null, false);
        WaitTillCameraOnCartridge wait = cartridge.AddComponent<WaitTillCameraOnCartridge>();
        // Every cartridge text is an inactive child of the inactive cartridge object.
        Func<string, GameObject> cartridgeLabel = name => Obj(name, cartridge.transform, false);
        wait.Fst = cartridgeLabel("Fst");
        wait.Snd = cartridgeLabel("Snd");
        wait.Trd = cartridgeLabel("Trd");
        wait.FstRU = cartridgeLabel("FstRU");
        wait.SndRU = cartridgeLabel("SndRU");
        wait.TrdRU = cartridgeLabel("TrdRU");
        wait.FFst = cartridgeLabel("FFst");
        wait.FSnd = cartridgeLabel("FSnd");
        wait.FFstRU = cartridgeLabel("FFstRU");
        wait.FSndRU = cartridgeLabel("FSndRU");
        wait.TSnd = cartridgeLabel("TSnd");
        wait.TTrd = cartridgeLabel("TTrd");
        wait.TSndRU = cartridgeLabel("TSndRU");
        wait.TTrdRu = cartridgeLabel("TTrdRu");
        wait.ScriptCartridge = Obj("CartridgeModel", null, false);
        wait.AnimatorGameObject = Obj("CartridgeAnimator", null, true, "Untagged", typeof(Animator));
        // The animator exists but is disabled.
        wait.AnimatorGameObject.GetComponent<Animator>().enabled = false;
        wait.mainCam = mainCam;
        wait.CartridgeCam = cartridgeCam;
        wait.scriptPause = pause;

        // The container is created inactive and before GameLevel, so every level object parented
        // to it is inside an inactive hierarchy.
        GameObject scripts = Obj("Scripts", null, false);
        GameStart start = Obj("GameStart", null, true, "Untagged", typeof(AudioSource)).AddComponent<GameStart>();
        start.GameStartSound = start.GetComponent<AudioSource>();
        start.StartLevel = Obj("StartLevel");
        start.currLevel = Label("StartLevelText", start.StartLevel.transform);
        start.menuBackground = Obj("MenuBackground", null, false);
        start.menuChangeLevel = levelSelect;
        start.menuButton = menuButton;
        start.pauseButton = pauseButton;
        start.Fire = fire1;
        start.FireTILLENDOFTIMES = fire2;
        start.Scripts = scripts;
        start.ScriptStartCartridgeMove = cartridge;
        start.Fst = Obj("World1", null, false);
        start.Snd = Obj("World2", null, false);
        start.Trd = Obj("World3", null, false);
        start.ButtonsForPeople = Obj("ButtonsForPeople", null, false);

        // GameLevel comes last because it needs the scripts container, the controls and the two
        // buttons made above.
        GameLevel(scripts.transform, controls, pauseButton, menuButton);
    }

    // What the "Scripts" container holds: the level itself, started by GameStart.
    static void GameLevel(Transform scripts, GameObject controls, Button pauseButton, Button menuButton)
    {
        GameLevelProgress progress = Obj("GameLevelProgress", scripts).AddComponent<GameLevelProgress>();
        progress.ScreenScore = Obj("ScoreScreen", null, false);
        progress.PlayController = controls;
        progress.GameOverSprite = Obj("GameOver", null, false);

        // Shells and explosions.
        Func<string, bool, GameObject> explosion = (name, aiDie) =>
        {
            GameObject blow = Obj(name, null, true, "Untagged", typeof(AudioSource));
            BlowDestroyer destroyer = blow.AddComponent<BlowDestroyer>();
            destroyer.SoundDieAI = blow.GetComponent<AudioSource>();
            destroyer.permissionSoundAIDie = aiDie;
            return SceneManager.MakePrefab(blow);
        };
        // The "Bullet" tag is what AITrigger checks on contact. This single shell template serves
        // both the enemy and the player, and AIMovement instantiates it once per tank.
        GameObject shell = Obj("Shell", null, true, "Bullet", typeof(BulletController), typeof(SpriteRenderer));
        Box(shell, 4);
        BulletTrigger bulletTrigger = shell.AddComponent<BulletTrigger>();
        bulletTrigger.blowforBullet = explosion("Blow", false);
        bulletTrigger.wallBlow = explosion("WallBlow", false);
        bulletTrigger.blowPlayer = explosion("PlayerBlow", false);
        SceneManager.MakePrefab(shell);

        // Blocks: a cell's object stands at its lower left corner, 32 units a side.
        Sprite brickSprite = new Sprite { name = "brick" }, steelSprite = new Sprite { name = "steel" };
        // mapId is the tile code a block stands for, and colour is its colorId. The codes used
        // here are 1 brick, 2 steel, 3 spawn point, 5 base wall, 8 conveyor and 9 base.
        // AIMovement.Blocked stops tanks on each of these except 8.
        Func<string, int, Color32, GameObject> block = (name, mapId, colour) =>
        {
            GameObject go = Obj(name);
            Block b = go.AddComponent<Block>();
            b.mapId = mapId;
            b.colorId = colour;
            return go;
        };
        Func<string, int, Color32, bool, GameObject> wall = (name, mapId, colour, steel) =>
        {
            GameObject go = block(name, mapId, colour);
            // One AudioSource serves each part's brick hit and steel hit alike.
            AudioSource hit = go.AddComponent<AudioSource>();
            Wall w = go.AddComponent<Wall>();
            w.isInvulnarable = steel;
            go.AddComponent<WallCleanse>();
            // The four 16-unit parts are centred on the quarters of a 32-unit cell, so together
            // they cover it exactly and can be hit one by one.
            foreach (Vector2 at in new[] { new Vector2(8, 8), new Vector2(24, 8), new Vector2(8, 24), new Vector2(24, 24) })
            {
                GameObject part = At(Obj("Part", go.transform, true, "wall", typeof(SpriteRenderer)), at.x, at.y);
                Box(part, 16);
                WallTrigger trigger = part.AddComponent<WallTrigger>();
                trigger.brickSprite = brickSprite;
                trigger.steelSprite = steelSprite;
                trigger.brickHitted = hit;
                trigger.InvulbrickHitted = hit;
                w.parts.Add(trigger);
            }
            return SceneManager.MakePrefab(go);
        };
        // The base is only made a prefab after its collider, animator and trigger are added below.
        GameObject basePrefab = block("Base", 9, new Color32(255, 255, 0, 255));
        Box(basePrefab, 64, 32, 32);
        basePrefab.AddComponent<Animator>();
        basePrefab.AddComponent<BaseTrigger>().Explosion = basePrefab.AddComponent<AudioSource>();
        Map map = Obj("Map", scripts).AddComponent<Map>();
        map.loader = map.gameObject.AddComponent<Loader>();
        map.Pause = pauseButton;
        map.Menu = menuButton;
        // The loader receives the Block component of each template, in this order.
        map.loader.blocks = new[]
        {
            wall("Brick", 1, new Color32(128, 48, 0, 255), false),
            wall("Steel", 2, new Color32(128, 128, 128, 255), true),
            SceneManager.MakePrefab(block("SpawnPoint", 3, new Color32(0, 0, 255, 255))),
            wall("BaseWall", 5, new Color32(255, 128, 0, 255), false),
            SceneManager.MakePrefab(basePrefab),
            SceneManager.MakePrefab(block("Conveyor", 8, new Color32(0, 255, 0, 255))),
        }.Select(go => go.GetComponent<Block>()).ToList();

        // The enemy tank: a 2 x 2 footprint whose cell is its upper left one, as the player's.
        GameObject enemy = Obj("Enemy", null, true, "Enemy", typeof(AudioSource), typeof(Animator));
        // The position is the upper-left cell's lower-left corner, so the two-by-two footprint
        // spans x to x+64 and y-32 to y+32. An offset of (32, 0) centres the collider on it, and a
        // side of 60 leaves 2 units clear on each edge.
        Box(enemy, 60, 32, 0);
        AIMovement movement = enemy.AddComponent<AIMovement>();
        movement.bulletPrefab = shell;
        AITrigger aiTrigger = enemy.AddComponent<AITrigger>();
        aiTrigger.blowAI = explosion("AIBlow", true);
        // The sprite is created first so that it is child 0, which AIMovement rotates and
        // AITrigger places explosions at. Its offset puts the pivot at the footprint's centre, and
        // the gun sits 32 units ahead when the tank faces up.
        GameObject enemySprite = At(Obj("EnemySprite", enemy.transform), 32, 0);
        movement.gun = At(Obj("Gun", enemySprite.transform), 0, 32).transform;
        ReleaseManager enemyRelease = Obj("Release", enemy.transform, true, "Untagged", typeof(Animator)).AddComponent<ReleaseManager>();
        enemyRelease.Player = enemy;
        SceneManager.MakePrefab(enemy);

        SpawnManager spawner = Obj("SpawnManager", scripts).AddComponent<SpawnManager>();
        for (int level = 0; level < 36; level++)
        {
            // All 36 levels get their own LevelData with twenty copies of the same enemy template,
            // the count MenuNavigate resets aiCount to.
            LevelData data = spawner.gameObject.AddComponent<LevelData>();
            data.tankPrefabs = Enumerable.Repeat(enemy, 20).ToList();
            spawner.levels.Add(data);
        }
        Obj("InterfaceAI", scripts).AddComponent<InterfaceAI>().InterfAITank = SceneManager.MakePrefab(Obj("AIIcon"));
        Obj("BaseManager", scripts).AddComponent<BaseManager>();
        Obj("BonusesManager", scripts).AddComponent<BonusesManager>();

        // Pickups, one per type in the enum's order, each with its score popup.
        GameObject popup = Obj("ScorePopup", null, true, "Untagged", typeof(Canvas), typeof(ScoreDestroy));
        Label("ScoreText", popup.transform);
        SceneManager.MakePrefab(popup);
        BonusesSpawn bonuses = Obj("BonusesSpawn", scripts, true, "Untagged", typeof(AudioSource)).AddComponent<BonusesSpawn>();
        bonuses.SoundSpawnBonus = bonuses.GetComponent<AudioSource>();
        // Each pickup is named after its type, tagged "Bonus", given a 32-unit collider and shares
        // the one score popup.
        bonuses.BonusPrefabs = Enum.GetValues(typeof(BonusesTrigger.Types)).Cast<BonusesTrigger.Types>().Select(type =>
        {
            GameObject pickup = Obj(type.ToString(), null, true, "Bonus", typeof(AudioSource));
            Box(pickup, 32);
            BonusesTrigger trigger = pickup.AddComponent<BonusesTrigger>();
            trigger.type = type;
            trigger.Score = popup;
            trigger.SoundBonusPickUP = pickup.GetComponent<AudioSource>();
            return SceneManager.MakePrefab(pickup);
        }).ToArray();

        // Borders round the field.
        foreach (Vector2 at in new[] { new Vector2(-16, 416), new Vector2(848, 416), new Vector2(416, -16), new Vector2(416, 848) })
        {
            GameObject border = At(Obj("Border", scripts, true, "Border", typeof(AudioSource)), at.x, at.y);
            // The field spans 0 to 832, so the borders at -16 and 848 lie half a cell outside it.
            // A centre x of 416 marks the bottom and top borders, which get 900 × 32; the left and
            // right ones get 32 × 900. At 900 units they overlap at the corners, beyond 832 + 64.
            Box(border, 32).size = at.x == 416 ? new Vector2(900, 32) : new Vector2(32, 900);
            border.AddComponent<BorderTrigger>().bulletHitted = border.GetComponent<AudioSource>();
        }

        // The player's tank, beside the base: child 0 its sprite holding the gun, then shield and release.
        GameObject player = At(Obj("Player", scripts, true, "Player", typeof(Animator)), 256, 32);
        Box(player, 60, 32, 0);
        GameObject sprite = At(Obj("PlayerSprite", player.transform), 32, 0);
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.playerMoveSound = player.AddComponent<AudioSource>();
        WeaponController weapon = player.AddComponent<WeaponController>();
        weapon.bulletPrefab = shell;
        weapon.gun = At(Obj("Gun", sprite.transform), 0, 32).transform;
        // The player gets two AudioSources: the first plays movement and the second plays firing.
        weapon.BulletFired = player.AddComponent<AudioSource>();
        GameObject shield = Obj("Shield", player.transform, true, "Untagged", typeof(Animator), typeof(ShieldActivate));
        ReleaseManager release = Obj("Release", player.transform, true, "Untagged", typeof(Animator)).AddComponent<ReleaseManager>();
        release.Player = player;
        release.shield = shield.transform;
    }
}
