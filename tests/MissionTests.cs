/*
 * Plays the GamePlay scene level by level and checks the mission rules: the frozen start under the
 * objective, the kill counts and goal that complete a level, the countdown timer and running out
 * of time, the rewarded-video revive path, and the pause and level-change buttons. Mission(n)
 * starts level n with the objective closed, while a bare Open leaves the level frozen under its
 * objective. Completion raises UnlockLevels to the next level only when that is higher. The
 * complete or failed dialogue then appears after a short delay, with time frozen.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void MissionStartsFrozenUnderObjective()
    {
        // Before OK, level 3 shows its 0/3 counter, places Vehicle at its start point and sits at
        // timeScale 0. The message text is still expected after a 0.5 s wait while time stays at
        // 0.
        Open("GamePlay", 3);
        Assert.Equal("0/3", TextOf("Level-3Text"));
        Assert.Equal(Any("Level_Start_Point3").transform.position, Any("Vehicle").transform.position);
        Assert.Equal("Vehicle", Any("Rcccam").GetComponent<RCC_Camera>().playerCar.name);
        Assert.True(Shown("Level3"));
        Assert.Equal(0, Time.timeScale);
        Type("wait 0.5");
        Assert.Equal("在这个任务", TextOf("msgtext"));

        // After OK plus 1.5 s, time runs again. From there fadee lasts one more second before
        // L3_Enemy shows, walkRobot one more after that, and CarFPS appears two seconds later.
        Type("click LevelManagers onObjOK", "wait 1.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("fadee") && Shown("walkRobot"));
        Assert.False(Shown("L3_Enemy"));
        Type("wait 1");
        Assert.False(Shown("fadee"));
        Assert.True(Shown("L3_Enemy") && Shown("walkRobot"));
        Type("wait 1");
        Assert.False(Shown("walkRobot") || Shown("CarFPS"));
        Type("wait 2");
        Assert.True(Shown("CarFPS"));
    }

    [Fact]
    public void MissilesKillEnemiesAndCompleteLevel()
    {
        Mission(2);
        // Each missile that touches an L2_Flesh target adds one kill and hides that enemy. The
        // second kill reaches the goal of 2 and raises UnlockLevels to 3 at once, while the
        // complete dialogue waits 2 s.
        Type("wait 2.5", "click Missile BulletFireDown", "touch BulletPrefeb(Clone) L2_Flesh1");
        Assert.Equal("1/2", TextOf("Level-2Text"));
        Assert.False(Shown("L2_Enemy1"));
        Assert.Null(GameObject.Find("BulletPrefeb(Clone)"));
        Type("click Missile BulletFireDown", "touch BulletPrefeb(Clone) L2_Flesh2");
        Assert.Equal("2/2", TextOf("Level-2Text"));
        Assert.Equal(3, Pref("UnlockLevels"));
        Type("wait 1.9");
        Assert.False(Shown("LevelCompleteDialouge"));
        Type("wait 0.1");
        Assert.True(Shown("LevelCompleteDialouge"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void KillCountCompletesOnlyAtGoal()
    {
        Mission(3);
        // Kill counts of 2 and then 4 set the counter rather than add to it, since 2 + 4 would
        // read 6/3. At 4/3 nothing completes, and only a later count of exactly 3 opens the
        // dialogue.
        Type("click LevelManagers RobotKillCount 2", "click LevelManagers RobotKillCount 4", "wait 3");
        Assert.Equal("4/3", TextOf("Level-3Text"));
        Assert.False(Shown("LevelCompleteDialouge"));
        Type("click LevelManagers RobotKillCount 3", "wait 2");
        Assert.True(Shown("LevelCompleteDialouge"));
        Assert.Equal(4, Pref("UnlockLevels"));
    }

    [Fact]
    public void ReplayingOldLevelKeepsProgress()
    {
        // With 7 levels already open, finishing level 2 must not lower UnlockLevels to 3.
        PlayerPrefs.SetInt("UnlockLevels", 7);
        Mission(2);
        Type("click LevelManagers RobotKillCount 2", "wait 2");
        Assert.True(Shown("LevelCompleteDialouge"));
        Assert.Equal(7, Pref("UnlockLevels"));
    }

    [Fact]
    public void CarReachingGoalCompletesLevelOne()
    {
        Mission(1);
        // Touching Goal makes Vehicle kinematic, unlocks level 2 and moves FPS onto Seat. The
        // dialogue follows two seconds later.
        Type("wait 0.5", "touch Vehicle Goal");
        Assert.True(Any("Vehicle").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(2, Pref("UnlockLevels"));
        Assert.Equal(Any("Seat").transform.position, Any("FPS").transform.position);
        Type("wait 2");
        Assert.True(Shown("LevelCompleteDialouge"));
    }

    [Fact]
    public void TimerBorrowsMinutesAndFailsAtZero()
    {
        Mission(1);
        // The level 1 clock reads 1:29, 0:59 and 0:01 after 1, 31 and 89 elapsed seconds. At 90 it
        // reads 0:00 and shows Levelfield while time still runs. 6.5 s later time is frozen and
        // the clock stays at 0:00.
        Type("wait 1");
        Assert.Equal("1:29", TextOf("TimerText"));
        Type("wait 30");
        Assert.Equal("0:59", TextOf("TimerText"));
        Type("wait 58");
        Assert.Equal("0:01", TextOf("TimerText"));
        Assert.False(Shown("Levelfield"));
        Type("wait 1");
        Assert.Equal("0:00", TextOf("TimerText"));
        Assert.True(Shown("Levelfield"));
        Assert.Equal(1, Time.timeScale);
        Type("wait 1.5", "wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0:00", TextOf("TimerText"));
    }

    [Fact]
    public void StoppedTimerFailsLevelOnNextTick()
    {
        Mission(1);
        // Stopping the timer three seconds in still fails the level on the next second, with the
        // clock at 0:00.
        Type("wait 3", "click Level1 StopTimer", "wait 1");
        Assert.Equal("0:00", TextOf("TimerText"));
        Assert.True(Shown("Levelfield"));
    }

    [Fact]
    public void WatchingVideoRestartsLevelTime()
    {
        Mission(3);
        // Opening the revive dialogue ten seconds into level 3 disables the Timer, so five more
        // seconds leave the clock at 1:50.
        Type("wait 10", "click LevelManagers RewardedVideoDialogueShow revive", "click RewardedTimerVideoDialogue SetActive true");
        Assert.False(Any("Level3").GetComponent<Timer>().enabled);
        Type("wait 5");
        Assert.Equal("1:50", TextOf("TimerText"));

        // AfterTimerWatchVideo closes the dialogue and refills reviveTimeBar from 0.5 to 1. The
        // clock still reads 1:50 ten seconds later.
        Type("click reviveTimeBar set_fillAmount 0.5", "click LevelManagers AfterTimerWatchVideo", "wait 10");
        Assert.False(Shown("RewardedTimerVideoDialogue"));
        Assert.Equal(1, Any("reviveTimeBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Assert.Equal("1:50", TextOf("TimerText"));
    }

    [Fact]
    public void NoVideoFailsLevel()
    {
        Mission(2);
        // Confirming the no-video dialogue hides it and shows the failed panel.
        Type("click NoVideoAvailableDialogue SetActive true", "click LevelManagers OkButtonNoVideoAvailable");
        Assert.False(Shown("NoVideoAvailableDialogue"));
        Assert.True(Shown("Levelfield"));
    }

    [Fact]
    public void EmptiedReviveBarFailsLevel()
    {
        Mission(2);
        // The revive dialogue alone does not fail the level within a second. Draining
        // reviveTimeBar to 0 does so after 1.6 s: it closes the dialogue, shows Levelfield and
        // freezes time.
        Type("click RewardedTimerVideoDialogue SetActive true", "wait 1");
        Assert.False(Shown("Levelfield"));
        Type("click reviveTimeBar set_fillAmount 0", "wait 1.6");
        Assert.False(Shown("RewardedTimerVideoDialogue"));
        Assert.True(Shown("Levelfield"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartMainMenuNext()
    {
        Mission(3);
        // Pause shows the box and turns the police lights off at once, but timeScale is checked
        // only after 1.5 s. A second pause and resume must end with time running.
        Type("click LevelManagers Pause");
        Assert.True(Shown("Pause_Dialouge_Box"));
        Assert.False(Any("CarSoundon").GetComponent<PoliceLights>().activeLight);
        Type("wait 1.5");
        Assert.Equal(0, Time.timeScale);
        Type("click LevelManagers Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Pause_Dialouge_Box"));
        Type("click LevelManagers Pause", "wait 1", "click LevelManagers Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);

        // Restart drops the kill counter back to 0/3, and Next moves from level 3 to LevelNo 4
        // with Level4 shown.
        Type("click LevelManagers RobotKillCount 2", "click LevelManagers Restart");
        Assert.Equal("0/3", TextOf("Level-3Text"));
        Type("click LevelManagers Next");
        Assert.Equal(4, Pref("LevelNo"));
        Assert.True(Shown("Level4"));
        Type("click LevelManagers MainMenu");
        Assert.Equal("MainMenu", Player.scene);
    }

    [Fact]
    public void NextAfterLastLevelIsFirst()
    {
        // Next from level 10 wraps round to level 1.
        Open("GamePlay", 10);
        Type("click LevelManagers Next");
        Assert.Equal(1, Pref("LevelNo"));
        Assert.True(Shown("Level1"));
    }

    [Fact]
    public void RateAndLaterBringCompleteDialogueBack()
    {
        Mission(1);
        // With the complete dialogue hidden and the rate dialogue shown, rate_us writes an OpenURL
        // line to the console. Two seconds on, it swaps back to the complete dialogue.
        Type("touch Vehicle Goal", "wait 2", "click LevelCompleteDialouge SetActive false", "click Rate_us_Dialouge SetActive true",
            "click LevelManagers rate_us", "wait 2");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
        Assert.False(Shown("Rate_us_Dialouge"));
        Assert.True(Shown("LevelCompleteDialouge"));

        // Later brings the complete dialogue back after a second, with time frozen.
        Type("click LevelCompleteDialouge SetActive false", "click Rate_us_Dialouge SetActive true", "click LevelManagers Later", "wait 1");
        Assert.True(Shown("LevelCompleteDialouge"));
        Assert.Equal(0, Time.timeScale);
    }
}
