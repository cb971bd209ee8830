/*
 * Runs one play session. Each frame, Update copies the static ScoreS into the score texts, spawns
 * platforms ahead of the player, stops time once isGameStop is set and updates the saved record.
 * The buttons restart, continue or leave the level, and each exit writes Money to PlayerPrefs. A
 * continue carries the score over a scene reload: ContinueLVL sets the "Continue" pref, and Start
 * then keeps ScoreS instead of zeroing it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// ScoreS is static, so its value survives SceneManager.LoadScene. Start decides whether to
    /// keep it or reset it.
    /// </summary>
    public static int ScoreS;
    public static int ScorePrev;
    public int Score;
    public Text scoreTextUp1;
    public Text scoreTextUp2;
    public Text scoreTextUp3;
    public Text RecordText;
    public Text ScoreTextPrev;
    public static Text ScoreTextPrevStatic;
    public GameObject PausePanel;
    public GameObject MainPanel;
    public GameObject FallPanel;
    /// <summary>
    /// These flags are static, so code without a reference to this component can set them. Start
    /// clears them on every load.
    /// </summary>
    public static bool isGameStop;
    public static bool isFall;
    public static bool isPause;
    public bool showInB;
    public bool ReportScore;
    public GameObject Noenternet;
    public GameObject Nomoney;


    public float xPosSpawn;
    /// <summary>
    /// X of the last spawned platform. Update adds a new one whenever the player comes within 10
    /// units of it.
    /// </summary>
    public float LastXPosSpawn;
    public GameObject Player;
    public Transform[] Platforms;
    public Transform Coin;

    /// <summary>
    /// Leaderboard ID passed to both Social.ReportScore and ShowLeaderboardUI.
    /// </summary>
    private string leaderboard= "LEADERBOARD_ID";
    private void Start() 
    {
        ReportScore= false;
        isPause=false;
        showInB= true;
        ScoreTextPrevStatic= ScoreTextPrev;
        Noenternet.SetActive(false);
        Nomoney.SetActive(false);
        FallPanel.SetActive(false);
        PausePanel.SetActive(false);
        MainPanel.SetActive(true);
        isFall= false;
        isGameStop= false;
        // "Continue" is nonzero only after ContinueLVL. Clearing it here makes the carried score
        // apply to a single reload.
        if(PlayerPrefs.GetInt("Continue")== 0)
        {
            Score=0;
            ScoreS=0;
            ScorePrev=0;
        }
        else
        {
            ScorePrev=0;
            Score=ScoreS;
            PlayerPrefs.SetInt("Continue", 0);
        }
        // Time.timeScale persists across scene loads and Update sets it to 0 on a stop, so it must
        // be restored here.
        Time.timeScale=1f;
    }
    private void Update() 
    {
        Score= ScoreS;
        
        scoreTextUp1.text= Score.ToString();
        scoreTextUp2.text= Score.ToString();
        scoreTextUp3.text= Score.ToString();
        RecordText.text= PlayerPrefs.GetInt("RecordS").ToString();
        // Below a score of 10, gaps are 4 or 5 units, because the int Random.Range excludes its
        // maximum. The last four prefabs are also left out.
        if(Score<10)
        {
            if(Player.transform.position.x + 10 > LastXPosSpawn)
            {
                LastXPosSpawn+= Random.Range(4,6);
                Instantiate(Platforms[Random.Range(0, Platforms.Length-4)],new Vector3(LastXPosSpawn, 0,0), Quaternion.identity);
                int z = Random.Range(0,50);
                // z runs from 0 to 49, so values 31 to 49 place a coin: 19 chances in 50.
                if(z>30)
                {
                    Instantiate(Coin,new Vector3(LastXPosSpawn, 0,0), Quaternion.identity);
                }
            }
        }
        else
        {
            if(Player.transform.position.x + 10 > LastXPosSpawn)
            {
                // From a score of 10, gaps are 5 or 6 units and every prefab can appear.
                LastXPosSpawn+= Random.Range(5,7);
                Instantiate(Platforms[Random.Range(0, Platforms.Length)],new Vector3(LastXPosSpawn, 0,0), Quaternion.identity);
            }
        }
        // A pause and a fall both freeze time, but only a fall shows FallPanel. showInB lets the
        // ad logic run once per level.
        if(isGameStop)
        {
            Time.timeScale=0f;
            if(isFall)
            {
                FallPanel.SetActive(true);
                if(showInB)
                {
                    ShowIn();
                    showInB=false;
                }
            }
        }
        // The record is saved as soon as it is beaten. ReportScore marks it so a later button
        // submits it to the leaderboard.
        if(PlayerPrefs.GetInt("RecordS")<ScoreS)
        {
            ReportScore= true;
            PlayerPrefs.SetInt("RecordS", ScoreS);
        }
    }
    /// <summary>
    /// Counts calls in the "Ads" pref: 0→1→2, and the third call shows an ad if one is loaded. If
    /// none is loaded, the counter stays at 2 and the next call tries again.
    /// </summary>
    public static void ShowIn()
    {
        if(PlayerPrefs.GetInt("Ads")> 1)
        {
            if(Appodeal.isLoaded(1))
            {
                Appodeal.show(1);
                PlayerPrefs.SetInt("Ads", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Ads", PlayerPrefs.GetInt("Ads")+1);
        }
        
    }
    
    public void Pause()
    {
        // After a fall, Pause does nothing. Resuming sets timeScale back to 1 here, because Update
        // only ever sets it to 0.
        if(!isFall)
        {
            if(!isGameStop)
            {
                PausePanel.SetActive(true);
                MainPanel.SetActive(false);
                isGameStop=true;
                isPause=true;
            }
            else
            {
                PausePanel.SetActive(false);
                MainPanel.SetActive(true);
                isGameStop=false;
                Time.timeScale=1f;
                isPause=false;
            }
        }
    }
    public void RestartLVL()
    {

        // A new record is submitted only when the user is signed in. The leaderboard UI opens only
        // inside the success callback.
        if(Social.localUser.authenticated)
        {
            if(ReportScore)
            {
               Social.ReportScore(PlayerPrefs.GetInt("RecordS"),leaderboard,success=>
           {
               if(success)
               {
                   ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
               }
           }); 
            }
        }
        



        // The score is banked as money. "Continue" stays 0, so the reloaded scene starts from
        // zero.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ ScoreS);
        SceneManager.LoadScene(Application.loadedLevelName);
    }

    public void ContinueLVL()
    {
        if(Social.localUser.authenticated)
        {
            if(ReportScore)
            {
               Social.ReportScore(PlayerPrefs.GetInt("RecordS"),leaderboard,success=>
           {
               if(success)
               {
                   ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
               }
           }); 
            }
        }



        // A continue needs network reachability and 10 money. Otherwise the matching info panel
        // opens and the scene stays.
        if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            OpenInternet();
        }
        else
        {
            if(PlayerPrefs.GetInt("Money")< 10)
            {
                NomoneyOp();
            }
            else
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")- 10);
                // Makes Start keep ScoreS after the reload.
                PlayerPrefs.SetInt("Continue", 2);
                SceneManager.LoadScene(Application.loadedLevelName);
            }
        }
    }
    public void NomoneyOp()
    {
        Nomoney.SetActive(true);
    }
    public void NomoneyCL()
    {
        Nomoney.SetActive(false);
    }
    public void OpenInternet()
    {
        Noenternet.SetActive(true);
    }
    public void CloseInternet()
    {
        Noenternet.SetActive(false);
    }
    public void GotoMenu()
    {
        // A bonus is paid for each band of ten, and then ScoreS is added on top. For example, 37
        // pays 30 + 37 = 67. A negative score matches no band.
        if(ScoreS>=0 && ScoreS <10)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 1);
        }
        else
        if(ScoreS>=10 && ScoreS <20)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 10);
        }
        else
        if(ScoreS>=20 && ScoreS <30)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 20);
        }
        else
        if(ScoreS>=30 && ScoreS <40)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 30);
        }
        else
        if(ScoreS>=40 && ScoreS <50)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 40);
        }
        else
        if(ScoreS>=50 && ScoreS <60)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 50);
        }
        else
        if(ScoreS>=60 && ScoreS <70)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 60);
        }
        else
        if(ScoreS>=70 && ScoreS <80)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 70);
        }
        else
        if(ScoreS>=80 && ScoreS <90)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 80);
        }
        else
        if(ScoreS>=90 && ScoreS <100)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 90);
        }
        else
        if(ScoreS>=100 )
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ 100);
        }
        
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+ ScoreS);
        // Loads the scene at build index 1.
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Opens the leaderboard only when a new record is flagged and its submission succeeds. In any
    /// other case the button does nothing.
    /// </summary>
    public void OpenLeaderBoard()
    {
        if(Social.localUser.authenticated)
        {
            if(ReportScore)
            {
               Social.ReportScore(PlayerPrefs.GetInt("RecordS"),leaderboard,success=>
           {
               if(success)
               {
                   ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
               }
           }); 
            }
        }
        
    }
}
