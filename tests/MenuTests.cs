/*
 * Checks the MainMenu, RobotSelection and LevelSelections scenes by opening each through
 * GameTest.Open and clicking its buttons. The tests follow a player's path: the exit dialogue and
 * play, picking a colour either at once or through the shiyong panels, moving between scenes, and
 * the level list. The list's locks and hand markers follow the UnlockLevels preference. Scene
 * changes are read from Player.scene, preferences through Pref, and adverts from the console text
 * that GameTest captures in output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPlaysAndExits()
    {
        Open("MainMenu");
        // onExit opens the exit dialogue, No hides it, and Yes is checked only through the
        // Player.quit flag.
        Type("click MainMenus onExit");
        Assert.True(Shown("ExitDialouge"));
        Type("click MainMenus No");
        Assert.False(Shown("ExitDialouge"));
        Type("click MainMenus Yes");
        Assert.True(Player.quit);

        // Play moves to RobotSelection, sets the Toggle preference to 1 and writes "advert shown"
        // to the captured console.
        Type("click MainMenus onPlay");
        Assert.Equal("RobotSelection", Player.scene);
        Assert.Equal(1, Pref("Toggle"));
        Assert.Contains("advert shown", output.ToString());
    }

    [Fact]
    public void FirstColourAtOnceOthersBehindTrialPanel()
    {
        Open("RobotSelection");
        // Colour 0 is applied straight to Object002 with no panel.
        Type("click Object002 changeTexture 0");
        Assert.True(SkinIs("Object002", "Colour0"));
        Assert.False(Shown("shiyongpanel"));

        // Colour 3 instead stores Color = 3, shows an advert and shiyongpanel, and hides robot and
        // car. The skin stays at Colour0.
        Type("click Object002 changeTexture 3");
        Assert.Contains("advert shown", output.ToString());
        Assert.True(Shown("shiyongpanel"));
        Assert.False(Shown("robot") || Shown("car"));
        Assert.Equal(3, Pref("Color"));
        Assert.True(SkinIs("Object002", "Colour0"));

        // closeshiyong hides the panel and brings robot and car back.
        Type("click Object002 closeshiyong");
        Assert.False(Shown("shiyongpanel"));
        Assert.True(Shown("robot") && Shown("car"));
    }

    [Fact]
    public void ColourByVideoColoursRobotAndCar()
    {
        Open("RobotSelection");
        // view after picking colour 2 shows shiyongsurepanel and applies Colour2 to the robot skin
        // and to all three GameObject22 parts at once.
        Type("click Object002 changeTexture 2", "click Object002 view");
        Assert.False(Shown("shiyongpanel"));
        Assert.True(Shown("shiyongsurepanel"));
        Assert.True(SkinIs("Object002", "Colour2"));
        Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal("Colour2", TextureOf("GameObject22Part" + i)));

        Type("click Object002 closeshiyongsure");
        Assert.False(Shown("shiyongsurepanel"));
        Assert.True(Shown("robot") && Shown("car"));
        // With the panel closed, GameObject22 takes colour 0 again through its own changeTexture.
        Type("click GameObject22 changeTexture 0");
        Assert.Equal("Colour0", TextureOf("GameObject22Part1"));
    }

    [Fact]
    public void NextBackAndButtonSound()
    {
        Open("RobotSelection");
        // Next goes from RobotSelection to LevelSelections. sounds plays butsound on the main
        // camera. The two onBack clicks walk back to RobotSelection and then to MainMenu.
        Type("click Object002 OnNext");
        Assert.Equal("LevelSelections", Player.scene);
        Type("click LevelSelection sounds");
        Assert.Equal("butsound", Any("MainCamera").GetComponent<AudioSource>().played);
        Type("click LevelSelection onBack");
        Assert.Equal("RobotSelection", Player.scene);
        Type("click GameObject22 onBack");
        Assert.Equal("MainMenu", Player.scene);
    }

    [Fact]
    public void FirstRunOpensLevelOne()
    {
        // With no saved progress, opening the list stores UnlockLevels as 1. Only level 1 is open,
        // and the hand and levelunlockButton point at level 2.
        Open("LevelSelections");
        Assert.Equal(1, Pref("UnlockLevels"));
        Assert.False(Shown("Level1Lock"));
        Assert.True(Shown("Level2Lock"));
        Assert.True(Shown("Level2Hand"));
        Assert.True(Shown("levelunlockButton"));
    }

    [Fact]
    public void LevelListFollowsProgress()
    {
        // Open passes LevelNo 0 and UnlockLevels 4. Levels 1 to 4 are open and 5 to 10 locked, and
        // the hand sits on level 5, the first locked one.
        Open("LevelSelections", 0, 4);
        Assert.All(Enumerable.Range(1, 10), n => Assert.Equal(n > 4, Shown("Level" + n + "Lock")));
        Assert.True(Shown("Level5Hand"));
        Assert.False(Shown("Level4Hand"));

        // Level3Lock is re-shown directly, and clicking UnlockLevels must hide it again because
        // level 3 is within the stored count of 4.
        Any("Level3Lock").SetActive(true);
        Type("click LevelSelection UnlockLevels");
        Assert.False(Shown("Level3Lock"));

        // At 10, every level shown is open and levelunlockButton is hidden.
        Open("LevelSelections", 0, 10);
        Assert.False(Shown("levelunlockButton"));
        Assert.False(Shown("Level10Lock"));
    }

    [Fact]
    public void LockedLevelCannotBePicked()
    {
        Open("LevelSelections");
        // Level 2 is locked on a first run, so the pick is ignored. Four seconds later the scene,
        // the hidden Loading panel and LevelNo 0 are all unchanged.
        Type("click LevelSelection OnLevelSelect 2", "wait 4");
        Assert.Equal("LevelSelections", Player.scene);
        Assert.False(Shown("Loading"));
        Assert.Equal(0, Pref("LevelNo"));
    }

    [Fact]
    public void OpenLevelLoadsAfterThreeSeconds()
    {
        Open("LevelSelections", 0, 3);
        // An open level stores LevelNo at once, shows Loading and plays LoadingBar. The scene
        // switch lands at 3 seconds: it is still LevelSelections at 2.9 and GamePlay after 0.1
        // more.
        Type("click LevelSelection OnLevelSelect 3");
        Assert.Equal(3, Pref("LevelNo"));
        Assert.True(Shown("Loading"));
        Assert.Equal("LoadingBar", Any("LoadingLine").GetComponent<Animation>().played);
        Type("wait 2.9");
        Assert.Equal("LevelSelections", Player.scene);
        Type("wait 0.1");
        Assert.Equal("GamePlay", Player.scene);
    }

    [Fact]
    public void UnlockByVideoOpensNextLevel()
    {
        Open("LevelSelections");
        // view opens locklvpanel. viewsure swaps it for locklvsurepanel and raises UnlockLevels
        // from 1 to 2, so Level2Lock goes and the hand moves to level 3.
        Type("click LevelSelection view");
        Assert.True(Shown("locklvpanel"));
        Type("click LevelSelection viewsure");
        Assert.False(Shown("locklvpanel"));
        Assert.True(Shown("locklvsurepanel"));
        Assert.False(Shown("Level2Lock"));
        Assert.Equal(2, Pref("UnlockLevels"));
        Assert.True(Shown("Level3Hand"));

        // Each close button, and ok on NoVideoDialouges after it is shown directly, must leave its
        // panel hidden.
        Type("click LevelSelection closelocksure", "click LevelSelection view", "click LevelSelection closelockpanel",
            "click NoVideoDialouges SetActive true", "click LevelSelection ok");
        Assert.False(Shown("locklvsurepanel") || Shown("locklvpanel") || Shown("NoVideoDialouges"));
    }
}
