/*
 * Plays a ten-second clicking round: the first click starts it at zero, each later click scores
 * one, and Update counts down each frame, then vibrates if switched on and asks AdMobScript for an
 * interstitial. While showingAds is set, clicks and the countdown are frozen. Start finds the
 * scene objects by root path and requests every ad, so those objects and AdMobScript.INSTANCE must
 * already exist when it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
    public static MainScript INSTANCE { get; set; }

    private static readonly Color[] COLORS = { Color.white, Color.red, Color.green, Color.blue };

    private Renderer cube;
    private Text pointsText;
    private GameObject watchVideoButton;
    private GameObject removeAdsButton;

    private int colorIndex;
    private int points;
    private float timeLeft;
    private bool playing;
    private bool showingAds;
    private bool vibration = true;


    private void Awake()
    {
        INSTANCE = this;
    }

    private void Start()
    {
        cube = GameObject.Find("/Cube").GetComponent<Renderer>();
        pointsText = GameObject.Find("/Points").GetComponent<Text>();
        watchVideoButton = GameObject.Find("/WatchVideo");
        removeAdsButton = GameObject.Find("/RemoveAds");

        // Shown once a video has loaded.
        watchVideoButton.SetActive(false);

        AdMobScript.INSTANCE.Initialize();
        AdMobScript.INSTANCE.RequestBanner();
        AdMobScript.INSTANCE.RequestInterstitialAd();
        AdMobScript.INSTANCE.RequestVideoAd();
    }

    private void Update()
    {
        // Between rounds or during an ad nothing counts down, so time spent on an ad is not taken
        // from the round.
        if (!playing || showingAds)
            return;

        timeLeft -= Time.deltaTime;
        if (timeLeft > 0)
            return;

        // Cleared before the ad is asked for, so the next click starts a new round at zero.
        playing = false;
        if (vibration)
            Handheld.Vibrate();

        AdMobScript.INSTANCE.showInterAd();
    }

    public void OnClicked()
    {
        if (showingAds)
            return;

        if (playing)
        {
            points++;
        }
        else
        {
            playing = true;
            timeLeft = 10;
            points = 0;
        }

        pointsText.text = points.ToString();
    }

    public void nextColor()
    {
        colorIndex = (colorIndex + 1) % COLORS.Length;
        cube.material.color = COLORS[colorIndex];
    }

    public void previousColor()
    {
        // Adding Length - 1 keeps the value non-negative, because C# % keeps the sign: from 0, (0
        // + 3) % 4 = 3, which is blue.
        colorIndex = (colorIndex + COLORS.Length - 1) % COLORS.Length;
        cube.material.color = COLORS[colorIndex];
    }

    public void toggleVibration()
    {
        vibration = !vibration;
    }

    public void setShowingAds(bool showing)
    {
        showingAds = showing;
    }

    public void removeAdItems()
    {
        removeAdsButton.SetActive(false);
    }

    public void videoAdAvailable(bool available)
    {
        watchVideoButton.SetActive(available);
    }

    public void setDoubledPoints()
    {
        points *= 2;
        pointsText.text = points.ToString();
    }
}
