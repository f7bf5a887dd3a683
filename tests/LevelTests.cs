/*
 * Plays level scenes through the host's commands and checks the level canvas's rules: only the
 * chosen stage shows, the pause menu stops time, finishing saves progress and opens the next
 * stage, failing shows its panel late and is ignored after a pass, checkpoints reload, and
 * doubling pays. The asserts show level 1 loaded as build index 2 and the n key ending a stage as
 * passed.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelStartShowsOnlyTheChosenStageAndHandsTheGearHintToTheTruck()
    {
        PlayerPrefs.SetInt("Vlm", 1);
        Open(1, 2);
        Assert.True(Shown("Stage2"));
        Assert.False(Shown("Stage0") || Shown("Stage1") || Shown("Stage3"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayedLastlevel"));
        Assert.False(Car.DikkatHandle.activeSelf);
        Assert.Equal("Gear", Car.DikkatHandle.transform.parent.name);
        // With Vlm saved as 1 the level starts with audio paused.
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void PauseMenuStopsTimeOpensOptionsAndRestarts()
    {
        Open(1, 0);
        Do("call Canvas MenuToggle");
        Assert.True(Shown("Menu") && !Shown("Reload"));
        Assert.Equal(0, Time.timeScale);
        Do("call Canvas OptionsTogge");
        Assert.True(Shown("Options"));
        // Closing and reopening the pause menu brings it back without the options panel.
        Do("call Canvas MenuToggle", "call Canvas MenuToggle");
        Assert.False(Shown("Options"));
        Do("call Canvas MenuToggle");
        Assert.Equal(1, Time.timeScale);
        // The truck is moved off its start so that the restart's reload shows in its position.
        Do("move Truck 0 0 50", "call Canvas Restart", "wait 0.5");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(Vector3.zero, GameObject.Find("Truck").transform.position);
    }

    [Fact]
    public void FinishingAStageUnlocksTheNextAndLoadsIt()
    {
        Open(1, 0);
        Do("enter Finish");
        // Level1 is saved at once, but NextLevel appears only after about 0.6 seconds.
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.True(Shown("Passed") && Shown("Menu") && !Shown("Resume") && !Shown("NextLevel"));
        Do("wait 0.6");
        Assert.True(Shown("NextLevel"));
        Do("call Canvas LoadNextLevel", "wait 0.5");
        Assert.Equal(1, Get<GameEngine>("Canvas").Stage);
        Assert.True(Shown("Stage1"));
    }

    [Fact]
    public void TheLastStageOpensTheNextLevelWithoutLoweringProgress()
    {
        Open(1, 3);
        Do("key n", "wait 0.1");
        // Passing the last stage, 3, creates Level2 at 0 and raises Level1 to 3; when Level2 is
        // already 2, passing again keeps it at 2.
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.True(PlayerPrefs.HasKey("Level2"));
        PlayerPrefs.SetInt("Level2", 2);
        Do("call Canvas Restart", "wait 0.5", "key n", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
        Do("call Canvas LoadNextLevel", "wait 0.5");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(0, Get<GameEngine>("Canvas").Stage);

        Do("call Canvas ReturnToMenu", "wait 0.5");
        Open(1, 1);
        Do("key n", "wait 0.1");
        // Passing an earlier stage again does not lower Level1.
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void FailZoneShowsTheFailPanelAfterTwoSecondsAndTheMenuStays()
    {
        Open(1, 0);
        Do("enter Fail", "wait 1.5");
        // The fail panel is not up 1.5 seconds after entering Fail, but is by 2.1.
        Assert.False(Shown("Failed"));
        Do("wait 0.6");
        Assert.True(Shown("Failed") && Shown("Menu") && !Shown("Resume"));
        Do("call Canvas MenuToggle", "key n");
        // While failed, MenuToggle leaves the menu open and n passes nothing.
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Passed"));
    }

    [Fact]
    public void FailingAfterAPassDoesNothing()
    {
        Open(1, 0);
        Do("key n", "wait 0.1", "enter Fail", "wait 2.5");
        Assert.False(Shown("Failed"));
    }

    [Fact]
    public void CheckpointIsSavedReloadedAndForgottenOnAFreshStart()
    {
        Open(1, 0);
        Do("move Truck 5 0 60", "enter CheckPoint", "call Canvas MenuToggle");
        Assert.True(Shown("Reload"));
        Do("move Truck 0 0 0", "call Canvas ReloadCheckpoint", "wait 0.5");
        Assert.Equal(2, Application.loadedLevel);
        // The reload puts the truck back at the checkpoint and sets CheckPoint to 0, yet Reload is
        // still offered; a fresh start from the menu deletes PPX and starts at the origin.
        Assert.Equal(new Vector3(5, 0, 60), GameObject.Find("Truck").transform.position);
        Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint"));
        Do("call Canvas MenuToggle");
        Assert.True(Shown("Reload"));

        Do("call Canvas ReturnToMenu", "wait 0.5");
        Open(1, 0);
        Assert.False(PlayerPrefs.HasKey("PPX"));
        Assert.Equal(Vector3.zero, GameObject.Find("Truck").transform.position);
    }

    [Fact]
    public void DoublingAddsTheStagePriceToTheMoney()
    {
        Open(1, 2);
        Do("call Canvas MakeItDouble");
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
    }
}
