/*
 * Runs the main menu. On Start it marks character 1 unlocked and selects it if no character is
 * stored. Its buttons load scenes, quit the app, or change the stored coins.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public int HasCoins;

	// Use this for initialization
	void Start () {


		PlayerPrefs.SetInt ("1Unlocked", 1);
		
		// if any weirdo doesnt have a default character..
		if (PlayerPrefs.GetInt ("PlayerSelected") == 0) {
			
			// lets give him a default character
			PlayerPrefs.SetInt ("PlayerSelected", 1);
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPlayPressed(){
		
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		
		Application.LoadLevel("Game Play");
		
	}
	
	public void OnExitPressed(){
		
		Application.Quit ();
		
	}
	
	public void OnShopPressed(){
		
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		
		Application.LoadLevel("Shop");
		
	}

	public void ResetAll(){

		// Clears every stored key, including coins and unlocks; Start adds the defaults back when
		// it next runs.
		PlayerPrefs.DeleteAll ();
		
	}

	public void Get100k(){

		PlayerPrefs.SetInt ("HasCoins", 100000);

	}

	public void OnRatePressed(){
		
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.example.runnergame");
		
		HasCoins = PlayerPrefs.GetInt ("HasCoins");
		HasCoins = HasCoins + 2000;
		PlayerPrefs.SetInt ("HasCoins", HasCoins);

		// RateObject destroys itself once it sees this flag, which removes the rate option.
		PlayerPrefs.SetInt ("HasRated", 1);
		
	}

	public void OnCheatPressed(){

		HasCoins = PlayerPrefs.GetInt ("HasCoins");
		HasCoins = HasCoins + 10000;
		PlayerPrefs.SetInt ("HasCoins", HasCoins);

		PlayerPrefs.SetInt ("HasCheated", 1);

		}

}
