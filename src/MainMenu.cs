/*
 * Runs the main menu scene: on start it signs in to Google Play Games, stores a language code,
 * registers itself as the Appodeal rewarded-video listener and sets panel and sound-icon
 * visibility from saved preferences. The ad button appears once a rewarded video is loaded, either
 * through the loaded callback or by polling in Update every five seconds. Button handlers switch
 * between the main and shop panels, toggle the saved BGM flag, load the game scene, open the
 * leaderboard and show the ad. The shown callback credits 100 coins to the saved Money balance.
 */
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class MainMenu : MonoBehaviour, IRewardedVideoAdListener
{
    public GameObject PanelMain;
    public GameObject PanelShop;
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject ShowAds;
    /// <summary>
    /// Seconds since the last ad-availability poll; Update resets it to 0 each time it reaches 5.
    /// </summary>
    public float j;

	void Start () 
    {
        // Restored to 1 in case a scene loaded earlier left the time scale changed.
        Time.timeScale = 1;
        PlayGamesPlatform.Activate();

        if(!Social.localUser.authenticated)
         {
             Social.localUser.Authenticate((bool success) => 
             {
             	if (success) {
            		Debug.Log("You've successfully logged in");
        		} else {
            		Debug.Log("Login failed for some reason");
        		}
                 return;
             });
         }

        // Language code 0 means Russian and 1 any other system language; TextLang reads this key
        // to pick its string.
        if(Application.systemLanguage == SystemLanguage.Russian)
        {
            PlayerPrefs.SetInt("language", 0);
        }
        else
        {
            PlayerPrefs.SetInt("language", 1);
        }
        ShowAds.SetActive(false);
        Appodeal.setRewardedVideoCallbacks (this);
        PanelMain.SetActive(true);
        PanelShop.SetActive(false);
        // BGM 0 means sound on, so the On icon shows; an unset key reads as 0, so sound starts on.
        if(PlayerPrefs.GetInt("BGM") == 0)
        {
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
        }
        else
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
        }
        // Catches a video that finished loading before this object registered for callbacks.
        if(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            ShowAds.SetActive(true);
        }
	}
	
	void Update () 
    {
        j += Time.deltaTime;
        if(j >= 5)
        {
            if(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                ShowAds.SetActive(true);
            }
            j = 0;
        }
	}

    public void PlayGame()
    {
        SceneManager.LoadScene(2);
    }

    public void SoundonOff()
    {
        if(PlayerPrefs.GetInt("BGM") == 0)
        {
            PlayerPrefs.SetInt("BGM", 1);
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
            BGM.StartMusic();
        }
        else
        {
            PlayerPrefs.SetInt("BGM", 0);
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
            BGM.StartMusic();
        }
    }

    public void OpenShop()
    {
        PanelMain.SetActive(false);
        PanelShop.SetActive(true);
    }

    public void CloseShop()
    {
        PanelMain.SetActive(true);
        PanelShop.SetActive(false);
    }

    public void GoAds1()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void showRewardedVideo()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
        // Hidden right after showing, so the button stays off until the next load callback or poll
        // finds a video.
        ShowAds.SetActive(false);
    }

    public void OpenLeader()
    {
        Social.ShowLeaderboardUI();
    }

    public void onRewardedVideoLoaded()
    {
        ShowAds.SetActive(true);
    }
    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed");
    }
    public void onRewardedVideoShown()
    {
        // Credits 100 coins as soon as the video is shown; SkinBTN spends this same Money key.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 100);
        ShowAds.SetActive(false);
    }
    public void onRewardedVideoClosed()
    {
    }
    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
    }
}
