/*
 * Checks the Menu, Counter and car scripts by building levels with Host.Load and driving them with
 * Host.Frame, clicks or direct calls. Before each test the constructor clears PlayerPrefs and
 * sends the console to output, which asserts search for printed calls. Statics the constructor
 * leaves alone, such as Screen, AudioListener and Application.quitting, carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's state is static, so the tests run one after another.
public class Tests
{
    StringWriter output = new();
    GameObject[] level;
    Menu menu;

    public Tests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    void LoadMenu()
    {
        level = Host.Load(0);
        menu = level[0].GetComponent<Menu>();
    }

    void Click(float x, float y) => Host.Frame(level, null, new Vector2(x, y));
    static bool On(GameObject car) => car.GetComponent<CarControl>().enabled;

    [Fact]
    public void RaceStartSwitchesOnOnlyTheCar()
    {
        var race = Host.Load(1);
        Assert.Equal(new[] { true, false, false }, race[..3].Select(On));
        var counter = race[3].GetComponent<Counter>();
        // Zeroed first so the assert shows Start itself sets timing to 4.
        counter.timing = 0;
        counter.Start();
        Assert.Equal(4, counter.timing);
    }

    [Fact]
    public void EnableControlsFreezesOrFreesTheCars()
    {
        var race = Host.Load(1);
        // 0 should freeze race[1], the Pouche car, while 1 and 2 free it and enable its controls.
        foreach (var (value, on) in new[] { (0, false), (1, true), (2, true) })
        {
            PlayerPrefs.SetInt("EnableControls", value);
            Host.Frame(race);
            Assert.Equal(on, On(race[1]));
            Assert.Equal(on ? RigidbodyConstraints.None : RigidbodyConstraints.FreezeAll, race[1].rigidbody.constraints);
        }
    }

    [Fact]
    public void MenuStartKeepsSoundAndMusicOffAndLoadsArt()
    {
        PlayerPrefs.SetString("SoundOn", "False");
        PlayerPrefs.SetString("MusicOn", "False");
        LoadMenu();
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("close", menu.closebuttondialog.name);
        // A SoundOn other than False, here no, comes back as True after Start.
        PlayerPrefs.SetString("SoundOn", "no");
        LoadMenu();
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
    }

    [Fact]
    public void MenuUpdateAppliesVolumesAndMusicOff()
    {
        LoadMenu();
        menu.SVol = 0;
        PlayerPrefs.SetFloat("MusicVol", 0.25f);
        PlayerPrefs.SetString("MusicOn", "False");
        Host.Frame(level);
        Assert.Equal(0.25f, menu.audio.volume);
        Assert.Equal(0.5f, menu.SVol);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void QuitPromptOpensClosesAndQuits()
    {
        LoadMenu();
        menu.isSetting = true;
        Host.Frame(level, KeyCode.Escape);
        Assert.False(menu.isSetting || menu.isQuit);
        Host.Frame(level, KeyCode.Escape);
        Assert.True(menu.isQuit);
        // With the prompt open this point closes it; the More Games test clicks it with no prompt
        // and gets the store page.
        Click(400, 250);
        Assert.False(menu.isQuit);
        Host.Frame(level, KeyCode.Escape);
        // After escape reopens the prompt, this point quits, setting Application.quitting.
        Click(400, 180);
        Assert.True(Application.quitting);
    }

    [Fact]
    public void SettingsSliderSavesTheVolume()
    {
        // Zeroed so the click points only match if Load sets 800 by 480 before Start.
        Screen.width = Screen.height = 0;
        LoadMenu();
        Click(128, 365);
        Assert.True(menu.isSetting);
        Click(517, 285);
        // The saved volume is compared to three decimal places.
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicVol"), 3);
    }

    [Fact]
    public void NeedleTurnsBackAndPitchStaysInRange()
    {
        LoadMenu();
        // 1100 frames at 1/60 s each are about 18.3 s of menu time; pitch is checked after every
        // one.
        for (int i = 0; i < 1100; i++)
        {
            Host.Frame(level);
            Assert.InRange(menu.audio.pitch, 0.5f, 3);
        }
        Assert.InRange(menu.RotAngle, 160, 180);
    }

    [Fact]
    public void MoreGamesOpensPageAndContinueLoadsRace()
    {
        LoadMenu();
        Click(400, 250);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=", output.ToString());
        Click(400, 350);
        Assert.Equal(1, Application.loadedLevel);
        // The indicator's style line must be printed before LoadLevel's.
        Assert.Matches(@"style Large\s+Application.LoadLevel 1", output.ToString());
    }
}
