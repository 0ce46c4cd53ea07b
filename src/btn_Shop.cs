/*
 * Runs one character button in the shop. Each frame it marks the selected character with a check
 * and other unlocked characters with "o". A click selects an unlocked character; otherwise it
 * stores the character and price and opens the buy panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_Shop : MonoBehaviour {

	public int charID;
	public string playerUnlocked;
	public Text txt;
	public GameObject BuyPanel;
	public Text txtBuyPanel;
	public int prices = 2000;

	void Start () {
		// Overrides any Inspector value, so every button charges 2000.
		prices = 2000;
		// The parent object's name must parse as an integer, or int.Parse throws.
		charID = int.Parse(gameObject.transform.parent.name);
		playerUnlocked = charID+"Unlocked";
		txt = gameObject.transform.GetChild(0).gameObject.GetComponent<Text>();
		// Expects the buy panel's second child to hold a Text.
		txtBuyPanel = BuyPanel.transform.GetChild(1).gameObject.GetComponent<Text>();
	}

	void Update () {
		if(PlayerPrefs.GetInt("PlayerSelected") == charID){
			txt.text = "✔";
		}
		if(PlayerPrefs.GetInt(playerUnlocked) == 1 && PlayerPrefs.GetInt("PlayerSelected") != charID){
			txt.text = "o";
		}
	}

	public void OnButtonClicked(){
		if(PlayerPrefs.GetInt(playerUnlocked) == 1){
			PlayerPrefs.SetInt("PlayerSelected",charID);
		}else{
			PlayerPrefs.SetInt("charW2B",charID);
			PlayerPrefs.SetInt("priceW2B",prices);
			txtBuyPanel.text = "Are you sure?\n\nSPEND\n"+prices+"\nCOINS?";
			BuyPanel.SetActive(true);
		}
	}
}
