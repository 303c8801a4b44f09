/*
 * Drives Program.Main with typed input through a redirected console and compares what it prints.
 * Play resets the engine first because Main adds its objects to static lists. The constructor
 * resets the static stub switches so they don't leak between tests. StartUp and RoundEnd hold what
 * start-up with filled ads and a round that ends with vibration print.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// Each test plays the game as `dotnet run` does and reads the screen, the console.
public class GameTests
{
    private const string StartUp = "WatchVideo: hidden\nads: banner shown\nWatchVideo: shown\n";
    private const string RoundEnd = "vibrate\nads: interstitial shown\nads: interstitial destroyed\n";

    public GameTests()
    {
        MobileAds.NoFill = false;
        Store.Paid = false;
    }

    private static string Play(string input)
    {
        Engine.Reset();
        var screen = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(screen);
        Program.Main();
        return screen.ToString();
    }

    [Fact]
    public void StartUpShowsTheBannerAndWatchVideoOnceTheVideoHasLoaded()
    {
        Assert.Equal(StartUp, Play(""));
    }

    [Fact]
    public void RoundScoresFurtherClicksAndEndsAfterTenSecondsWithAnInterstitial()
    {
        // wait 9 leaves one second, so the second click scores. wait 2 ends the round, and the
        // next click starts again at 0.
        Assert.Equal(StartUp + "Points: 0\nPoints: 1\n" + RoundEnd + "Points: 0\n" + RoundEnd, Play("Play\nwait 9\nPlay\nwait 2\nPlay\nwait 11\n"));
    }

    [Fact]
    public void WatchVideoDoublesThePointsOnlyWhenAVideoHasLoaded()
    {
        Assert.EndsWith("Points: 2\nads: rewarded video shown\nPoints: 4\nWatchVideo: hidden\nWatchVideo: shown\n", Play("Play\nPlay\nPlay\nWatchVideo\n"));

        MobileAds.NoFill = true;
        // With no fill, nothing is shown and the WatchVideo click prints nothing.
        Assert.Equal("WatchVideo: hidden\nPoints: 0\nPoints: 1\n", Play("Play\nPlay\nWatchVideo\n"));
    }

    [Fact]
    public void CubeColourStepsThroughTheColoursAndWrapsAtBothEnds()
    {
        var input = "RightCubeColor\nRightCubeColor\nRightCubeColor\nRightCubeColor\nLeftCubeColor\nLeftCubeColor\n";
        // Four right steps wrap round to white, and a left step from white wraps to blue.
        Assert.Equal(StartUp + "colour: red\ncolour: green\ncolour: blue\ncolour: white\ncolour: blue\ncolour: green\n", Play(input));
    }

    [Fact]
    public void RoundEndsWithoutVibrationWhenSwitchedOff()
    {
        Assert.EndsWith("Points: 0\nads: interstitial shown\nads: interstitial destroyed\n", Play("toggleVibration\nPlay\nwait 11\n"));
    }

    [Fact]
    public void RemoveAdsTakesAdsAwayOnlyWhenPaid()
    {
        Assert.Equal(StartUp + "store: remove_ads not paid\nPoints: 0\n" + RoundEnd, Play("RemoveAds\nPlay\nwait 11\n"));

        Store.Paid = true;
        // Once paid, the next round ends without an interstitial, but the rewarded video still
        // doubles 1 to 2.
        Assert.Equal(StartUp + "store: remove_ads paid\nads: banner destroyed\nads: interstitial destroyed\nRemoveAds: hidden\n"
            + "Points: 0\nPoints: 1\nvibrate\nads: rewarded video shown\nPoints: 2\nWatchVideo: hidden\nWatchVideo: shown\n",
            Play("RemoveAds\nPlay\nPlay\nwait 11\nWatchVideo\n"));
    }

    [Fact]
    public void FailedLoadsAreTriedAgainEveryFiveSecondsWithANewBanner()
    {
        MobileAds.NoFill = true;
        const string retry = "ads: banner destroyed\nads: interstitial destroyed\n";
        // Eleven seconds of no fill print two retry blocks and never show an ad.
        Assert.Equal("WatchVideo: hidden\n" + retry + retry, Play("wait 11\n"));
    }

    [Fact]
    public void UnknownButtonIsNamed()
    {
        Assert.EndsWith("no button Foo\n", Play("Foo\n"));
    }
}
