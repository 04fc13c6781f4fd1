// The four scenes in code, each object named after the field that it fills or the script that it
// holds. No art: textures, clips and materials are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder is run by Player.LoadScene after the old scene is unloaded. It only creates objects
/// and fills fields, and Awake and OnEnable follow once it returns, so every reference set here is
/// in place before any script runs.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match the ones LoadScene is called with. A second AddScene under the
        // same name replaces the first.
        Player.AddScene("MainMenu", MainMenu);
        Player.AddScene("RobotSelection", RobotSelection);
        Player.AddScene("LevelSelections", LevelSelections);
        Player.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// The parent is set before SetActive, so a child made inactive under an active parent is
    /// judged within it. No script is woken here: a new object is already active, so
    /// SetActive(true) returns at once, and Make&lt;T&gt; adds its component only afterwards.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, active, tag).AddComponent<T>();
    }

    static Texture[] Textures()
    {
        // Four blank textures named Colour0 to Colour3. Each call makes a new set, shared by every
        // script of the scene it is given to.
        return Enumerable.Range(0, 4).Select(i => new Texture { name = "Colour" + i }).ToArray();
    }

    static void Skin(GameObject go)
    {
        // Eighty materials in one array; show prints the first ten and the count.
        go.AddComponent<SkinnedMeshRenderer>().materials = Enumerable.Range(0, 80).Select(i => new Material()).ToArray();
    }

    static void MainMenu()
    {
        // ExitDialouge starts inactive, so turning it on by a click needs the SetActive fallback.
        // MainCam is tagged MainCamera so that Camera.main finds it.
        var menu = Make<MainMenus>("MainMenus");
        menu.ExitDialouge = Make("ExitDialouge", null, false);
        menu.playButton = Make("playButton");
        menu.MainCam = Make<Camera>("MainCam", null, true, "MainCamera").gameObject;
    }

    static void RobotSelection()
    {
        // Both panels start inactive and are shared by the two selection scripts below.
        var panel = Make("shiyongpanel", null, false);
        var sure = Make("shiyongsurepanel", null, false);
        var robot = Make("robot");
        var car = Make("car");
        // Object002 sits under a root named Robot. GameObject22 sits two levels down, at
        // Robot2/Robot2Body/GameObject22, with three MeshRenderer parts as its children.
        var first = Make<RobotSelection>("Object002", Make("Robot"));
        Skin(first.gameObject);
        var second = Make<RobotSelection>("GameObject22", Make("Robot2Body", Make("Robot2")));
        for (int i = 1; i <= 3; i++) Make<MeshRenderer>("GameObject22Part" + i, second.gameObject);
        var textures = Textures();
        // Both scripts get the same texture array and the same panel, robot and car objects.
        foreach (var s in new[] { first, second })
        {
            s.textures = textures;
            s.shiyongpanel = panel;
            s.shiyongsurepanel = sure;
            s.robot = robot;
            s.car = car;
        }
    }

    static void LevelSelections()
    {
        var ls = Make<LevelSelection>("LevelSelection");
        // Ten level buttons, Level1 to Level10, are made children of LevelSelection, so they are
        // woken and shown inside its tree.
        ls.Level = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            ls.Level[i] = Make("Level" + (i + 1), ls.gameObject);
            // Each button gets a Lock child holding an inactive Hand; for i = 0 that is
            // Level1/Level1Lock/Level1Hand.
            Make("Level" + (i + 1) + "Hand", Make("Level" + (i + 1) + "Lock", ls.Level[i]), false);
        }
        // The loading screen and the three dialogues start inactive. The loading bar is an Image
        // with an Animation on the same object.
        ls.Loading = Make("Loading", null, false);
        ls.LoadingLine = Make<Image>("LoadingLine", ls.Loading);
        ls.LoadingLine.gameObject.AddComponent<Animation>();
        ls.locklvpanel = Make("locklvpanel", null, false);
        ls.locklvsurepanel = Make("locklvsurepanel", null, false);
        ls.NoVideoDialouges = Make("NoVideoDialouges", null, false);
        ls.levelunlockButton = Make<Button>("levelunlockButton");
        ls.Back = Make("Back");
        ls.butsound = new AudioClip { name = "butsound" };
        // Tagged MainCamera, so Camera.main returns this camera; its object also carries an
        // AudioSource.
        Make<Camera>("MainCamera", null, true, "MainCamera").gameObject.AddComponent<AudioSource>();
    }

    static void GamePlay()
    {
        var textures = Textures();
        var lm = Make<LevelManagers>("LevelManagers");
        lm.textures = textures;

        // One object is the car, with the Vehicle script, a Rigidbody and a Collider, so it can be
        // named as the other side of a touch.
        var car = Make("Vehicle");
        var vehicle = car.AddComponent<Vehicle>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        // The seat sits at local (0, 1, 0). The stub keeps local positions, so it stays one unit
        // above the car wherever the car moves.
        Make("Seat", car).transform.localPosition = new Vector3(0, 1, 0);
        Make("Car_Texture", car);
        lm.CarSoundon = Make("CarSoundon", car);
        // The siren object is a child of the car and starts with its lights on.
        lm.CarSoundon.AddComponent<PoliceLights>().activeLight = true;
        // FPS is a root of its own, not under the car, with body and camera children and a
        // CharacterDamage.
        vehicle.FPS = Make("FPS");
        Make("FPSBody", vehicle.FPS);
        Make("FPSCamera", vehicle.FPS);
        vehicle.FPS.AddComponent<CharacterDamage>();
        // Car and Vehicle are the same object.
        lm.Car = lm.Vehicle = car;
        lm.CarFPS = Make("CarFPS", null, false);
        lm.Rcccam = Make<RCC_Camera>("Rcccam").gameObject;
        // One inactive fade object is shared by LevelManagers and the Vehicle script.
        lm.fadee = Make("fadee", null, false);
        vehicle.Fade = lm.fadee;
        vehicle.RccCamera = lm.Rcccam;
        vehicle.Levelmananger = lm.gameObject;

        // The objective panel starts inactive and holds the message text and its typing sound.
        lm.Objective = Make("Objective", null, false);
        lm.msgtext = Make<Text>("msgtext", lm.Objective);
        lm.txt_sound = Make<AudioSource>("txt_sound", lm.Objective);
        lm.type_clip = new AudioClip { name = "type_clip" };
        lm.walkRobot = Make("walkRobot", null, false);
        lm.LevelCompleteDialouge = Make("LevelCompleteDialouge", null, false);
        lm.Pause_Dialouge_Box = Make("Pause_Dialouge_Box", null, false);
        lm.Levelfield = Make("Levelfield", null, false);
        lm.Rate_us_Dialouge = Make("Rate_us_Dialouge", null, false);
        lm.NoVideoAvailableDialogue = Make("NoVideoAvailableDialogue", null, false);
        lm.RewardedTimerVideoDialogue = Make("RewardedTimerVideoDialogue", null, false);
        // The revive bar is an Image with an Animator and an AnimFunc, inside the timed
        // rewarded-video dialogue. AnimFunc is given both video dialogues.
        lm.reviveTimeBar = Make<Image>("reviveTimeBar", lm.RewardedTimerVideoDialogue);
        lm.reviveTimeBar.gameObject.AddComponent<Animator>();
        var bar = lm.reviveTimeBar.gameObject.AddComponent<AnimFunc>();
        bar.NoVideoAvailableDialogue = lm.NoVideoAvailableDialogue;
        bar.RewardedVideoDialogue = lm.RewardedTimerVideoDialogue;

        // Each level's time is the one AfterTimerWatchVideo gives it.
        int[] seconds = { 90, 90, 120, 120, 150, 180, 210, 240, 270, 300 };
        // One TimerText is shared by all ten level timers.
        var timerText = Make<Text>("TimerText");
        lm.Levels = new GameObject[10];
        lm.Level_Start_Point = new GameObject[10];
        lm.CountTexts = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            int n = i + 1;
            // Levels start inactive and tagged LevelL, so their Timer scripts wake only when a
            // level is switched on.
            lm.Levels[i] = Make("Level" + n, null, false, "LevelL");
            var timer = lm.Levels[i].AddComponent<Timer>();
            timer.TimerText = timerText;
            // The seconds are split into minutes and remainder: 150 gives 2 and 30, and 90 gives 1
            // and 30.
            timer.Minutes = seconds[i] / 60;
            timer.Seconds = seconds[i] % 60;
            lm.Level_Start_Point[i] = Make("Level_Start_Point" + n);
            // Start points stand 100 units apart on x, so level 3 is at (300, 0, 0). Each is
            // turned 90 degrees about y, whose forward in the stub's Quaternion is (1, 0, 0).
            lm.Level_Start_Point[i].transform.position = new Vector3(100 * n, 0, 0);
            lm.Level_Start_Point[i].transform.rotation = Quaternion.Euler(0, 90, 0);
            // Count texts are named Level-1Text to Level-10Text, tagged Count and inactive.
            lm.CountTexts[i] = Make<Text>("Level-" + n + "Text", null, false, "Count");
            // Level 1 gets no enemy group.
            if (n == 1) continue;
            var enemies = Make("L" + n + "_Enemy", null, false);
            // Fills the LevelManagers public field of the same name, L2_Enemy to L10_Enemy.
            // Without such a field, GetField gives null and SetValue throws, which ends the build.
            typeof(LevelManagers).GetField("L" + n + "_Enemy").SetValue(lm, enemies);
            // Level n has n enemies. Each L{n}_Enemy{k} holds L{n}_Body{k}, which holds an active
            // collider L{n}_Flesh{k} tagged Flesh; levels 2 to 10 give 54 in all.
            for (int k = 1; k <= n; k++)
                Make<Collider>("L" + n + "_Flesh" + k, Make("L" + n + "_Body" + k, Make("L" + n + "_Enemy" + k, enemies)), true, "Flesh");
        }
        // Only level 1 gets a goal, a collider tagged L1_Complete under Level1, so Find sees it
        // only while Level1 is active.
        vehicle.Goal = Make<Collider>("Goal", lm.Levels[0], true, "L1_Complete").gameObject;
        // Traffic and Road are loose colliders with their own tags, ready to be named in a touch.
        Make<Collider>("Traffic", null, true, "traffic");
        Make<Collider>("Road", null, true, "Roads");

        // RobotConvert is given the car, camera and fade made above. The robot forms and the robot
        // UI start inactive, while the car UI starts active.
        var rc = Make<RobotConvert>("RobotConvert");
        rc.vc = car;
        rc.Rcccam = lm.Rcccam;
        rc.fade = lm.fadee;
        rc.InnerRobot_third = Make("InnerRobot_third", null, false);
        rc.WalkingRobot = Make("WalkingRobot", null, false);
        rc.WalkingRobot.AddComponent<InputControl>();
        Make("WalkingRobotBody", rc.WalkingRobot);
        rc.Fpsplayer = Make("Fpsplayer", rc.WalkingRobot);
        rc.CarRobot = Make<Animator>("CarRobot", null, false).gameObject;
        rc.robot = Make<Animator>("robot", null, false).gameObject;
        rc.robotUI = Make("robotUI", null, false);
        rc.carUI = Make("carUI");
        // The minimap object carries both bl_MiniMap and bl_MMCompass.
        rc.Minimap = Make<bl_MiniMap>("Minimap").gameObject;
        rc.Minimap.AddComponent<bl_MMCompass>();

        // The launcher is a child of the car, and its firing point sits at local (0, 1, 2).
        var missile = Make<Missile>("Missile", car);
        missile.Fireside = Make("Fireside", missile.gameObject);
        missile.Fireside.transform.localPosition = new Vector3(0, 1, 2);
        missile.img = Make("img", missile.gameObject, false);
        missile.SmokeParticle = Make("SmokeParticle", missile.gameObject, false);
        missile.MissileS = missile.gameObject.AddComponent<AudioSource>();
        missile.Missilesound = new AudioClip { name = "Missilesound" };
        // The fire button sits under carUI, and its Button is also set as FiringMissileBtn.
        missile.MissileBtn = Make("MissileBtn", rc.carUI);
        missile.FiringMissileBtn = missile.MissileBtn.AddComponent<Button>();
        var bullet = Make<MissileScript>("BulletPrefeb");
        bullet.gameObject.AddComponent<Rigidbody>();
        bullet.gameObject.AddComponent<Collider>();
        bullet.MissileS = bullet.gameObject.AddComponent<AudioSource>();
        bullet.MissileExplosion = new AudioClip { name = "MissileExplosion" };
        bullet.flare = Make("flare", bullet.gameObject, false);
        // Prefab runs before LoadScene wakes the roots, so the template's MissileScript never
        // wakes and Find never sees it. Only copies made by Instantiate run, because Clone wakes
        // them.
        missile.BulletPrefeb = Player.Prefab(bullet.gameObject);

        var parts = Make("RobotParts");
        // Robot1/RobotBody gets the skinned renderer with 80 materials.
        var robotBody = Make("RobotBody", Make("Robot1"));
        Skin(robotBody);
        Make<MeshRenderer>("RobotCarBody", Make("RobotCar", parts));
        // The gun and weapon parts carry tags named after them: RobotGun, Missile, Gun1 and Gun2.
        Make<MeshRenderer>("RobotGun", parts, true, "RobotGun");
        foreach (var tag in new[] { "Missile", "Gun1", "Gun2" })
            Make<MeshRenderer>(tag + "PartBody", Make(tag + "Part", parts, true, tag));
        // Group001 holds two renderer parts of its own.
        var group = Make("Group001", parts);
        for (int i = 1; i <= 2; i++) Make<MeshRenderer>("Group001Part" + i, group);
        // RobotTextureChange goes on RobotBody and on each direct child of RobotParts (RobotCar,
        // RobotGun, MissilePart, Gun1Part, Gun2Part and Group001). That makes seven scripts, all
        // sharing LevelManagers' textures; deeper parts such as RobotCarBody get none.
        foreach (var part in new[] { robotBody }.Concat(Enumerable.Range(0, parts.transform.childCount).Select(i => parts.transform.GetChild(i).gameObject)))
            part.AddComponent<RobotTextureChange>().textures = textures;
    }
}
