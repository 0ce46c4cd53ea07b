/*
 * Moves the game-over popup to a fixed spot on Start and shows the score from GamePlayGUI. Its
 * buttons reload the current scene, load the main menu, or show GamePlayGUI's interstitial ad once
 * it has loaded.
 */
using UnityEngine;

public class GameOverPopupScript : MonoBehaviour {

	public static GameOverPopupScript instance;

	private Vector3 displayPosition;

	public TextMesh scoreText;

    void Awake () {
		instance = this;
	}

	private void Start () {
		
		displayPosition = new Vector3 (-50, 0, 0);
		transform.position = displayPosition;
		scoreText.text = "Score\n" + GamePlayGUI.instance.score.ToString ();
		
	}

	void RestartButtonClicked(){
		
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	void MainMenuButtonClicked(){
		
		Application.LoadLevel ("Main Menu");
		
	}

    void ShowAdButtonClicked(){
		
		if (GamePlayGUI.instance.interstitial.IsLoaded ()) {
			GamePlayGUI.instance.interstitial.Show ();
		}
		
	}
	
}
