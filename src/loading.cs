/*
 * Requests an interstitial ad and loads scene 2 asynchronously after a 0.1-second wait, yielding
 * each frame until it finishes.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	void Start () {

		StartCoroutine (loadsene(2));
			AdManager.instance.showintersial();

	}	
	IEnumerator loadsene (int  scen) {
		yield return new WaitForSeconds(0.1f);
		
		AsyncOperation asc =Application.LoadLevelAsync(scen);		

		while (!asc.isDone) {

			yield return null ;
		}
		
	}
	
}
