/*
 * Main menu handlers that load scenes, with the mode buttons first saving "playMode" to
 * PlayerPrefs. The scene-loading buttons then request an interstitial ad.
 */
using UnityEngine;

public class gestionbutton : MonoBehaviour {

	public GameObject buttonsmalsize;
	public GameObject buttongrandsize;

	void Start () {

		AdManager.instance.showbanner();

		screncontrole ();
	}
	
	public void startbutton () {
		Application.LoadLevel(1);
			AdManager.instance.showintersial();
	
	}
	public void Exittbutton () {
		Application.Quit();
		
		
	}
	public void LevelModbutton () {
		PlayerPrefs.SetString("playMode","Level");
		Application.LoadLevel(3);
		AdManager.instance.showintersial();
		
	}

	public void costumbutton () {
		PlayerPrefs.SetString("playMode","custom");
		Application.LoadLevel(3);
			AdManager.instance.showintersial();
		
	}

	void screncontrole (){


	// Screens narrower than 500 pixels switch to the small button set, and wider screens keep the
	// scene's setup.
	if(	Screen.width<500){

			buttonsmalsize.SetActive(true);
			buttongrandsize.SetActive(false);


		}
		


}


}
