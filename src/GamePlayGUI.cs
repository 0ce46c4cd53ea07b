/*
 * Runs the in-game HUD. Each frame it derives the score from the player's forward distance, and it
 * counts collected coins. On game over it shows the results and adds this run's coins and one
 * death to running totals in PlayerPrefs. It then sends an analytics event and, on every third
 * death, shows a preloaded interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;
using GoogleMobileAds.Api;


public class GamePlayGUI : MonoBehaviour
{

    public static GamePlayGUI instance;

    public int HasCoins;




    internal int score;

    internal int coinsCollected;

    public GameObject gameOverScreen;

    public Text scoreText;

    public Text coinText;


    public Text coinDead;

    public Text scoreDead;

    public GameObject tapToStart;

    public int timesDied;

    public InterstitialAd interstitial;

    

    void Awake()
    {

        instance = this;


    }
    // Use this for initialization
    void Start()
    {


        // The interstitial is requested once when the scene starts, so it can finish loading
        // before a game over.
        interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


        scoreText.text = "0";
        coinText.text = "0";
    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }

    internal void OnCoinCollected() {
        coinsCollected++;
        coinText.text = coinsCollected.ToString();
    }
    // Update is called once per frame
    void Update()
    {


        // The score is the player's z minus 2, truncated toward zero; at z = 152.7 it is 150.
        score = (int)(PlayerScript.instance.transform.position.z - 2);


        


        // Before the player passes z = 2 the raw value is negative, so it is floored at 0.
        score = Mathf.Max(0, score);


        scoreText.text = score.ToString();


    }

    internal void OnGameStart() {
        scoreText.gameObject.SetActive(true);
        tapToStart.gameObject.SetActive(false);
    }

    internal void MainMenuButtonClicked() {

        Application.LoadLevel("Main Menu");


    }


    internal void RestartButtonClicked() {
        print("Restart");
        Application.LoadLevel(Application.loadedLevel);
    }

    internal void ShowGameOverPopup() {

        coinDead.text = "" + coinsCollected;
        scoreDead.text = "" + score;


        // Coins are kept as a running total: a stored 40 plus 12 collected this run saves 52.
        HasCoins = PlayerPrefs.GetInt("HasCoins");
        HasCoins = HasCoins + coinsCollected;
        PlayerPrefs.SetInt("HasCoins", HasCoins);

        gameOverScreen.SetActive(true);

        timesDied = PlayerPrefs.GetInt("TimesDied");
        timesDied++;
        PlayerPrefs.SetInt("TimesDied", timesDied);


        Analytics.CustomEvent("gameOver", new Dictionary<string, object>
  { { "score", score }, { "character", PlayerPrefs.GetInt("PlayerSelected")}, { "coins", coinsCollected }, { "Died times", timesDied }  });

        //to show ads
        if (timesDied % 3 == 0)
        {

            // The ad appears only on deaths 3, 6, 9 and so on, and is skipped if it has not
            // finished loading.
            if (interstitial.IsLoaded())
            {
                interstitial.Show(); //This show ADS
                
            }


        }

        

    }


    public void OnReplayPressed()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnMenuPressed()
    {
        Application.LoadLevel("Main Menu");
    }
}
