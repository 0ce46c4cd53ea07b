/*
 * Scene-wide singleton that loads saved settings, holds tuning values read by the player and
 * spawners, and moves the state from Start to Playing and then to Pause or GameOver. The first tap
 * calls StartGame. GameIsOver saves the best score and asks the GUI to show the game-over popup
 * one second later.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager instance = null;

    public enum PowerState
    {
        none,
        Megnet,
        Boost,
        Shelid,
        Jetpack,
        CoinDubler,
        ScoreDubler
    }


    public static PowerState currentPower;




    /// <summary>
    /// Lane x positions indexed by lane number; other scripts read indices 0, 1 and 2.
    /// </summary>
    public float[] lanePositions;


    public Vector4 platformCurveAmount = new Vector4(0,0,0,0);
    public int powerDuration = 7;


    public float jumpHeight = 5;

    public float gravity = 20;


    public float jetPackHeight = 10;
    public int numberOfUpperCoins;


    public float playerStartSpeed = 40;
    public float speedBoostDueToJetPack = 1;
    public float playerLeftRightSpeed = 30;

    public float gapBetweenCoins = 6;




    /// <summary>
    /// The best score as loaded at Start, captured before this run can raise it.
    /// </summary>
    internal int previousHighScore;

    public GameObject[] playingObjects;
    public GameObject pauseScreen;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

        Game.LoadGameSettings();
        previousHighScore = Game.bestScore;

        Game.gameState = Game.GameState.Start;
        currentPower = PowerState.none;
    }

   
    internal void StartGame() {
        
        // This guard makes repeated taps harmless once play has begun.
        if(Game.gameState == Game.GameState.Playing) {
            return;
        }
        Game.gameState = Game.GameState.Playing;



        GamePlayGUI.instance.OnGameStart();


    }

    void PauseButtonClicked() {

        if(Game.gameState != Game.GameState.Playing) {
            return;
        }
        Game.gameState = Game.GameState.Pause;

        foreach (GameObject obj in playingObjects) {
            obj.SetActive(false);
        }
        GameObject screen = (GameObject)Instantiate(pauseScreen, Vector3.zero, Quaternion.identity);
        screen.GetComponent<PauseScreenScript>().BringItForward();
    }

    void ShowAllPlayingObjects() {

        foreach (GameObject obj in playingObjects) {
            obj.SetActive(true);
        }
    }

    internal void GameIsOver() {
       
       // Several obstacles can report a hit in the same run; this guard keeps the save and the
       // popup to one time only.
       if(Game.gameState == Game.GameState.GameOver) {
            return;
        }

       

        SoundFxManager.instance.gameMusic.Stop();
        Game.gameState = Game.GameState.GameOver;

        // Example: a score of 350 against a saved best of 500 keeps 500, while a score of 620
        // raises it to 620.
        Game.bestScore = Mathf.Max(GamePlayGUI.instance.score, Game.bestScore);
        Game.SaveGameSettings();
        GamePlayGUI.instance.Invoke("ShowGameOverPopup", 1);
    }
}
