/*
 * Handles a purchase confirmation panel backed by PlayerPrefs. On yes it reads the character id
 * and price. If there are enough coins, it deducts the price, marks the character unlocked,
 * selects it and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Shop : MonoBehaviour {

	public int charW2B;
	public int priceW2B;

	public int HasCoins;

	public string playerUnlocked;

	public Text panelText;

	public string tempSave;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable (){

		Debug.Log ("Panel Enabled");
			
	}

	public void OnYesPressed(){
		charW2B = PlayerPrefs.GetInt ("charW2B");
		priceW2B = PlayerPrefs.GetInt ("priceW2B");
		if (PlayerPrefs.GetInt ("HasCoins") >= priceW2B) {  
			HasCoins = PlayerPrefs.GetInt ("HasCoins") - priceW2B;
			Debug.Log (priceW2B + " PRAAAJS");
			Debug.Log ("HasCoins");
			PlayerPrefs.SetInt ("HasCoins", HasCoins);

			playerUnlocked = charW2B + "Unlocked";
			PlayerPrefs.SetInt (playerUnlocked, 1);

			PlayerPrefs.SetInt("PlayerSelected", charW2B);
			gameObject.SetActive(false);

		}else{

			// Saves the panel text so that SetToNormal can restore it two seconds after the
			// warning appears.
			tempSave = panelText.text;
			panelText.text = "NOT ENOUGH COINS :(";
			Invoke ("SetToNormal", 2);

		}
	}

	public void OnNoPressed(){

		gameObject.SetActive(false);
		
	}

	public void SetToNormal(){

		panelText.text = tempSave;
		
	}
}
