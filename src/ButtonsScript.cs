/*
 * Forwards UI button presses to AdMobScript, MainScript and Purchaser, each reached through its
 * static INSTANCE; the class holds no state of its own.
 */
using UnityEngine;

public class ButtonsScript : MonoBehaviour
{
    private void Start()
    {
    }

    public void WatchVideo()
    {
        // The result of showVideoAd is discarded, so a tap with no loaded video does nothing.
        AdMobScript.INSTANCE.showVideoAd();
    }

    public void Play()
    {
        MainScript.INSTANCE.OnClicked();
    }

    public void RightCubeColor()
    {
        MainScript.INSTANCE.nextColor();
    }

    public void LeftCubeColor()
    {
        MainScript.INSTANCE.previousColor();
    }

    public void RemoveAds()
    {
        Purchaser.INSTANCE.BuyRemoveAds();
    }

    public void toggleVibration()
    {
        MainScript.INSTANCE.toggleVibration();
    }
}
