/*
 * Drives a paged shop screen. Each frame it shows the saved coin count and hides the previous or
 * next button while the first or last page is active. Next and previous move pageToLoad by one and
 * activate only that page.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Shop : MonoBehaviour {

	public Text HasCoinsText;
	public GameObject[] page;
	/// <summary>
	/// Moved relative to its current value, so it must start at the active page's index.
	/// </summary>
	public int pageToLoad;
	public GameObject btnPrev;
	public GameObject btnNext;

	void Start () {
		Debug.Log("Ima novaca " + PlayerPrefs.GetInt("HasCoins"));
	}
	
	void Update () {
		HasCoinsText.text = string.Empty + PlayerPrefs.GetInt("HasCoins");

		if(page[0].activeSelf){
			btnPrev.SetActive(false);
		}else{
			btnPrev.SetActive(true);
		}

		if(page[page.Length-1].activeSelf){
			btnNext.SetActive(false);
		}else{
			btnNext.SetActive(true);
		}
	}

	public void OnBackPressed(){
		Application.LoadLevel("Main Menu");
	}

	public void OnNextPressed(){
		if(!page[page.Length-1].activeSelf){
			pageToLoad +=1;
			for(int i =0; i < page.Length; i++){
				if(i != pageToLoad){
					page[i].SetActive(false);
				}else if(i == pageToLoad){
					page[i].SetActive(true);
				}
			}
		}
	}
	public void OnPrevPressed(){
		if(!page[0].activeSelf){
			pageToLoad -=1;
			for(int i =0; i < page.Length; i++){
				if(i != pageToLoad){
					page[i].SetActive(false);
				}else if(i == pageToLoad){
					page[i].SetActive(true);
				}
			}
		}
	}
}
