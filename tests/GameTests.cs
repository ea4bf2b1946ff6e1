/*
 * Each test gets a new instance, whose constructor sends console output to a fresh writer and
 * builds a new scene. The test then plays host lines through Host.Step. Assertions read object
 * activity, components, transforms, gravity and scene requests, or the printed lines that the
 * stubs write for shown, hidden and loaded events. When a test calls Host.Build again to start
 * over, the output keeps growing, so those checks look at its end. The console, scene and engine
 * are static, which suits xUnit running the tests of one class one after another.
 */
using System;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    readonly System.IO.StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        Host.Build();
    }

    static void Play(params string[] lines) => Array.ForEach(lines, Host.Step);
    /// <summary>
    /// The stub's Find also sees hidden objects, so a hidden one reads as false instead of failing.
    /// </summary>
    static bool On(string name) => GameObject.Find(name).activeSelf;
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// True only when the ad's line is the last thing printed, so it checks what the latest click
    /// produced.
    /// </summary>
    bool Shown(string ad) => output.ToString().EndsWith(ad + " shown\n");

    [Fact]
    public void AdsShowWhenLoadedAndAreFetchedAgainWhenNot()
    {
        // The fourth click, a second ShowVideoAd, adds no line, so exactly three ads print.
        Play("click ShowInterstitialAd", "click ShowVideoAd", "click ShowRewardedVideAd", "click ShowVideoAd");
        Assert.Equal("HZInterstitialAd shown\nHZVideoAd shown\nHZIncentivizedAd shown\n", output.ToString());
        Assert.True(HZVideoAd.IsAvailable() && HZIncentivizedAd.IsAvailable());
    }

    [Fact]
    public void LeanRightInTheCarsTriggerGetsOnlyThePlayerIn()
    {
        Play("touch Car Player", "input Lean Right 1", "touch Car Ground");
        Assert.True(On("Player"));
        Play("touch Car Player");
        var car = Get<Transform>("Car");
        Assert.True(!On("Player") && On("RccCamera") && Get<RCC_CarControllerV3>("Car").enabled && Get<RCC_Camera>("RccCamera").playerCar == car && MapCanvasController.Instance.playerTransform == car);
    }

    [Fact]
    public void LeanRightGetsThePlayerOutAtTheCarAfterFourSeconds()
    {
        // After 40 frames the player is still out of sight. One more frame and a touch bring it
        // back at the car's x of 10.
        Play("input Lean Right 1", "touch Car Player", "wait 4");
        Assert.False(On("Player"));
        Play("wait 0.1", "touch Car Player");
        Assert.True(On("Player") && !On("RccCamera") && !Get<RCC_CarControllerV3>("Car").enabled && Get<Transform>("Player").position.X == 10);
    }

    [Fact]
    public void TheSliderSetsGravity()
    {
        // The first frame runs every Start before the slider moves.
        Play("wait 0.1", "slider 3");
        Assert.Equal(-3, Physics.gravity.Y);
    }

    [Fact]
    public void TheHelicopterOffersTheJumpAtStartAndDropsTheDiver()
    {
        Play("click SecondEvent");
        Assert.True(On("JumpButton"));
        Host.Build();
        Play("collide Helicopter Ground", "collide Helicopter Start", "click Jump", "wait 3.9");
        Assert.EndsWith("Triggered\nTriggered\nJumpButton shown\nSkyDiver shown\nParachuteButton shown\nJumpButton hidden\n", output.ToString());
        Play("wait 0.1");
        Assert.True(!On("Helicopter") && Get<Transform>("SkyDiver").parent == null);
    }

    [Fact]
    public void InFreeFallTheMouseTurnsTheCameraAndTheJoystickMovesTheDiver()
    {
        Play("click Jump", "input Mouse X 30", "input Mouse Y 1000", "input Joystick Move X 1", "input Joystick Move Y 1", "wait 0.1");
        Assert.Equal(1, Get<Transform>("Camera").forward.Y, 3);
        Assert.Equal(MathF.Cos(21 * MathF.PI / 180), Get<Transform>("Camera").right.X, 3);
        // Called directly to get a single 0.2 s step, which wait lines, stepping by 0.1 s, cannot
        // give.
        Engine.Frame(0.2f);
        Assert.Equal(0, System.Numerics.Vector3.Distance(new(6.3f, 0, 6.3f), Get<Transform>("SkyDiver").position), 3);
    }

    [Fact]
    public void KeyIAndTheButtonOpenTheParachute()
    {
        Play("click Jump", "key I", "wait 0.1");
        Assert.True(Physics.gravity.Y == -0.5f && On("Parachute") && Get<Animator>("SkyDiver").state == "open");
        Host.Build();
        Play("click Jump", "click ParachuteFunc");
        Assert.True(Physics.gravity.Y == -0.5f && On("Parachute") && !On("ParachuteButton") && !Get<UnityStandardAssets.Utility.SmoothFollow>("Camera").enabled);
    }

    [Fact]
    public void LandingAfterTheDestinationWinsAndWithoutItLoses()
    {
        // After reaching the Destination, the landing leaves the objective panel hidden at 1.9 s,
        // and it shows at 2 s.
        Play("click Jump", "key I", "wait 0.1", "touch SkyDiver Destination", "collide SkyDiver Ground", "wait 1.9");
        Assert.True(Physics.gravity.Y == -9.8f && !On("ObjectivePanel"));
        Play("wait 0.1");
        Assert.True(On("ObjectivePanel"));
        Host.Build();
        Play("click Jump", "collide SkyDiver Ground", "wait 2");
        Assert.True(Physics.gravity.Y == -9.8f && On("GameOverPanel") && !On("ObjectivePanel") && Shown("HZIncentivizedAd"));
    }

    [Fact]
    public void TheMenuButtonsLoadTheirScenes()
    {
        Play("click Jump", "click StartMission");
        Assert.True(SceneManager.requested == "GamePlay" && On("Loading"));
        Play("click Restart");
        Assert.True(SceneManager.requested == "SkyDIverOrignal" && Shown("HZInterstitialAd"));
        Play("click HOme");
        Assert.True(SceneManager.requested == "MainMenu" && Shown("HZVideoAd"));
    }
}
