/*
 * Holds the global game state, best score and coin and power counts as statics, and saves some of
 * them through PlayerPrefs.
 */
using UnityEngine;

public class Game : MonoBehaviour {

    public enum GameState
    {
        None,
        Start,
        Playing,
        Pause,
        GameOver

    }

    public static GameState gameState = GameState.None;

    public static int bestScore;
    
    public static int totalCoin;

    public static int boostPowerCount;
    public static int MegnetPowerCount;
    public static int JetpackPowerCount;

    public static void Reset()
    {

        // This wipes every PlayerPrefs key, not only the ones saved here, and then writes zeros
        // back.
        PlayerPrefs.DeleteAll();
        bestScore = 0;
        boostPowerCount = 0;
        MegnetPowerCount = 0;
        SaveGameSettings();
    }


    internal static void LoadGameSettings()
    {
        // Stored values win; the current static value is used only as the default when a key is
        // missing.
        bestScore = PlayerPrefs.GetInt("Best Score", bestScore);
        boostPowerCount = PlayerPrefs.GetInt("Boost Power", boostPowerCount);
        MegnetPowerCount = PlayerPrefs.GetInt("Megnet Power", MegnetPowerCount);

    }

    internal static void SaveGameSettings()
    {
        PlayerPrefs.SetInt("Best Score", bestScore);
        PlayerPrefs.SetInt("Boost Power", boostPowerCount);
        PlayerPrefs.SetInt("Megnet Power", MegnetPowerCount);
    }



}
