/*
 * Slides the pause panel in and out with iTween and handles its buttons. Resume slides it back,
 * schedules GameManager's ShowAllPlayingObjects, sets the state to Playing and destroys the panel
 * after one second. Restart and main menu slide it off and pass the click on to GamePlayGUI's
 * handlers.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour {

	public static PauseScreenScript instance;

	private void Start () {

		instance = this;
		
		transform.position = new Vector3 (-20, 0, 3);
		
	}
	
	internal void BringItForward () {
		
		// Changes the shared iTween default ease, which also applies to later tweens that do not
		// set their own.
		iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
		transform.localPosition = new Vector3 (6, 0, 2);
		iTween.MoveTo (gameObject, new Vector3 (-20, 20, 2), 0.8f);
		
	}
	internal void SendItBack () {
		
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-14, 20, 2), 0.8f);
		
	}
	
	private void ResumeButtonClicked () {
		
		SendItBack ();
		GameManager.instance.Invoke ("ShowAllPlayingObjects", 0.5f);
		Game.gameState = Game.GameState.Playing;
		DestroyPauseScreen ();
		
	}
	private void RestartButtonClicked () {

		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-26, 20, 2), 0.8f);
		GamePlayGUI.instance.Invoke ("RestartButtonClicked", 0);
		DestroyPauseScreen ();
		
	}
	private void MainMenuButtonClicked () {

		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-26, 20, 2), 0.8f);
		GamePlayGUI.instance.Invoke ("MainMenuButtonClicked", 1);
		DestroyPauseScreen ();
		
	}
	private void DestroyPauseScreen () {
		
		Destroy (gameObject, 1);
		
	}
}
