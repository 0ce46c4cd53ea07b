using UnityEngine;

public class MainMenuScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		

	}
	
    /// <summary>
    /// This is reached by name through Invoke, so renaming it breaks the button.
    /// </summary>
    void PlayButtonClicked () {
		
		Application.LoadLevel ("Game Play");
		
	}

    void ShowAdButtonClicked(){
		
		
		
	}
	
}
