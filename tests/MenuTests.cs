/*
 * Drives the main menu through the host's commands and checks its saved preferences, panels and
 * stage pages, stage unlocking, the loading bar, continuing, options, translated labels, store
 * purchases, the rate prompt and the swinging sign. Host.Start is called again inside tests to act
 * as a later launch of the game, and Host.Main is fed input through the console streams. The
 * store's paid flags are set through static calls, so the purchase test clears them in finally,
 * even when an assert fails.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstRunSetsDefaultsAndLaterRunsApplyTheSavedOnes()
    {
        Do("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
        // The first run saves Level1 0, Vbr 1, Sens 0.5 and Qlty 3, with no Continue button.
        Assert.Equal(1, PlayerPrefs.GetInt("Vbr"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sens"));
        Assert.True(SystemInfo.systemMemorySize > 5000);
        Assert.Equal(3, PlayerPrefs.GetInt("Qlty"));
        Assert.False(Shown("Continue"));

        PlayerPrefs.SetInt("Qlty", 1);
        PlayerPrefs.SetInt("Vlm", 1);
        PlayerPrefs.SetInt("PlayedLastlevel", 2);
        // A second launch applies the saved quality and pause setting and offers Continue because
        // PlayedLastlevel is saved.
        Host.Start();
        Do("wait 0.1");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(AudioListener.pause);
        Assert.True(Shown("Continue"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vbr"));

        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // Main reads these two lines and then stops at the end of input; the bare show prints the
        // scene line.
        Console.SetIn(new StringReader("call Canvas\nshow\n"));
        Host.Main();
        Console.SetOut(console);
        Assert.Contains("scene MainMenu", output.ToString());
    }

    [Fact]
    public void MenuPanelsOpenCloseAndTurnPages()
    {
        Do("call Canvas NewGame");
        Transform pages = GameObject.Find("StageMain").transform;
        Assert.True(pages.GetChild(0).gameObject.activeSelf && !pages.GetChild(1).gameObject.activeSelf);
        Do("call Canvas NexStage 1");
        Assert.True(pages.GetChild(1).gameObject.activeSelf && !pages.GetChild(0).gameObject.activeSelf);
        // Turning past the last page and then calling ChangeStage still leaves page two showing.
        Do("call Canvas NexStage 1", "call Canvas ChangeStage");
        Assert.True(pages.GetChild(1).gameObject.activeSelf && !pages.GetChild(0).gameObject.activeSelf);
        Do("call Canvas CloseStages");
        Assert.False(Shown("StageMain"));
        Do("call Canvas OptionsToggle");
        Assert.True(Shown("Options"));
        Do("call Canvas MarketToggle", "call Canvas OptionsToggle");
        Assert.True(Shown("Market") && !Shown("Options"));
        Do("key x", "wait 0.1");
        Assert.False(PlayerPrefs.HasKey("Level1"));
        Do("call Canvas QuitGame");
        // Quitting is reset so that later runs of Host.Main's loop do not stop at once.
        Assert.True(Engine.Quitting);
        Engine.Quitting = false;
    }

    [Fact]
    public void StageButtonsOpenUpToTheSavedProgressAndAClickOpensTheStage()
    {
        PlayerPrefs.SetInt("Level1", 1);
        Do("call Canvas NewGame");
        Transform level1 = GameObject.Find("StageMain").transform.GetChild(0);
        // With Level1 at 1, stages 0 and 1 get buttons while stage 2 is grey without one; the next
        // page's first stage has none either.
        Assert.NotNull(level1.GetChild(1).GetComponent<Button>());
        Assert.Null(level1.GetChild(2).GetComponent<Button>());
        Assert.Equal(Color.gray, level1.GetChild(2).GetComponent<Image>().color);
        Do("call Canvas NexStage 1");
        Assert.Null(GameObject.Find("2").transform.GetChild(0).GetComponent<Button>());

        Do("call Canvas NexStage 1", "click 1", "wait 0.5");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Get<GameEngine>("Canvas").Stage);
        Assert.True(Shown("Stage1") && !Shown("Stage0"));
    }

    [Fact]
    public void LoadingShowsItsBarThenLoadsTheLevel()
    {
        Do("call Canvas NewGame", "click 0");
        // The click does not change the scene; 0.1 seconds later the bar is half full, and by 0.3
        // seconds scene 2 is loaded.
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 0.1");
        Assert.Equal(0.5f, Get<Image>("LoadBar").fillAmount);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ContinueReturnsToTheLastPlayedLevel()
    {
        Open(1, 0);
        Do("call Canvas ReturnToMenu", "wait 0.5");
        // ReturnToMenu loads build index 1, and Continue then reopens index 2.
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("Continue"));
        Do("call Canvas ResumeGame", "wait 0.5");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void OptionsSaveEachChoiceAndKeepOneSteeringMethod()
    {
        Do("wait 0.1", "call Canvas OptionsToggle", "wait 0.1");
        Assert.True(Get<Toggle>("Steer0").isOn);
        // Each change is saved at once: volume 1 pauses audio, and checking Steer2 saves 2 and
        // unchecks the other two steering toggles.
        Do("set Sens 0.8", "set Quality 1", "set Volume 1", "set Vibration 0", "set Steer2 1");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sens"));
        Assert.Equal(1, PlayerPrefs.GetInt("Qlty"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("Vbr"));
        Assert.Equal(2, PlayerPrefs.GetInt("Steer"));
        Assert.False(Get<Toggle>("Steer0").isOn || Get<Toggle>("Steer1").isOn);

        Open(1, 0);
        // Inside a level the same options also reach the truck's controller.
        Do("call Canvas MenuToggle", "call Canvas OptionsTogge", "wait 0.1", "set Steer1 1", "set Quality 2");
        Assert.Equal(1, Car.steerMethod);
        Assert.Equal(2, Car.quality);
        Assert.False(Get<Toggle>("Steer2").isOn);
    }

    [Fact]
    public void LabelsAreTranslatedWithTheLanguagesFont()
    {
        Do("wait 0.6");
        Assert.Equal("English", Get<fontShow>("InfoText").font);
        Assert.Equal("New Game", Get<Text>("NewGameText").text);
        Assert.Equal("Offroad", Get<Text>("NewGameText").font.name);
    }

    [Fact]
    public void MarketAnswersUnpaidUntilTheStoreHasAReceipt()
    {
        Do("call Canvas MarketToggle", "call Canvas BuyProduct removeads", "call Canvas BuyProduct level_pack_2");
        // Without a receipt nothing is saved and both store buttons stay.
        Assert.False(PlayerPrefs.HasKey("ADS") || PlayerPrefs.HasKey("level_pack_2"));
        Assert.True(Shown("RemoveAds") && Shown("LevelPack"));
        try
        {
            UnityPurchasing.SetPaid("removeads", true);
            Do("call Canvas BuyProduct removeads", "wait 0.6");
            Assert.Equal(2, PlayerPrefs.GetInt("ADS"));
            Assert.False(Shown("RemoveAds"));
            Assert.Equal("Purchased", Get<Text>("AdsBought").text);

            Open(2, 0);
            Assert.True(Shown("EndOfDemoPanel"));
            // Heater 5 is the controller's default 10 halved, as CoolerPremium does.
            Assert.Equal(5f, Car.Heater);
            UnityPurchasing.SetPaid("level_pack_2", true);
            // Paying for level_pack_2 and restarting saves it and removes the end-of-demo panel.
            Do("call Canvas Restart", "wait 0.5");
            Assert.Equal(1, PlayerPrefs.GetInt("level_pack_2"));
            Assert.False(Shown("EndOfDemoPanel"));
        }
        finally
        {
            UnityPurchasing.SetPaid("removeads", false);
            UnityPurchasing.SetPaid("level_pack_2", false);
        }
    }

    [Fact]
    public void RatePromptComesEveryThirdStartUntilNever()
    {
        Host.Start();
        Host.Start();
        Do("wait 0.1");
        // Two more launches bring the rate prompt; after later it returns three launches on, and
        // after never it stays away.
        Assert.True(Shown("Rate"));
        Do("call Canvas later");
        Assert.False(Shown("Rate"));
        Host.Start();
        Host.Start();
        Host.Start();
        Do("wait 0.1");
        Assert.True(Shown("Rate"));
        Do("call Canvas never");
        for (int i = 0; i < 3; i++) Host.Start();
        Do("wait 0.1");
        Assert.False(Shown("Rate"));
    }

    [Fact]
    public void MenuSignShakes()
    {
        HingeJoint hinge = Get<HingeJoint>("Sign");
        bool on = false, off = false;
        for (int i = 0; i < 6; i++)
        {
            // wait 0 still runs one frame, so six frames are sampled and the motor must be seen
            // both on and off.
            Do("wait 0");
            on |= hinge.useMotor;
            off |= !hinge.useMotor;
        }
        Assert.True(on && off);
    }
}
